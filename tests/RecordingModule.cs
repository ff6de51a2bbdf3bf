/*
 * A test double for BaseEngineModule. It appends the name of each derived hook to Calls in call
 * order, can make DerivedInitialize throw a chosen exception, and lets a test choose the task that
 * DerivedServiceStarted returns.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Unity;

namespace Pegasus.Common.MessagingInterfaces.Tests
{
    /// <summary>
    /// Test module that records each Derived* call and can make them fail.
    /// </summary>
    public class RecordingModule : BaseEngineModule
    {
        public RecordingModule(IUnityContainer container) : base(container)
        {
        }

        public override string QueueName => "recording";
        public List<string> Calls { get; } = new List<string>();
        public Exception InitializeError { get; set; }
        public Task StartTask { get; set; } = Task.CompletedTask;

        protected override void DerivedInitialize()
        {
            Calls.Add("Initialize");
            // Checked after the entry is recorded, so a failing initialize still shows up in
            // Calls.
            if (InitializeError != null)
            {
                throw InitializeError;
            }
        }

        protected override Task DerivedServiceStarted()
        {
            Calls.Add("ServiceStarted");
            return StartTask;
        }

        protected override void DerivedServiceStopped()
        {
            Calls.Add("ServiceStopped");
        }
    }
}
