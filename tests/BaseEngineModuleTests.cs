/*
 * Unit tests that pin down the lifecycle contract of BaseEngineModule through RecordingModule:
 * constructor argument checks, a single Initialize, Initialize before start and stop, one start
 * per stop, and restart after stop. Most tests build the module on a strict mock container, so any
 * container call from the base class fails the test. They read RecordingModule.Calls to check
 * which derived hooks actually ran and in what order.
 */
using System;
using System.Threading.Tasks;
using Moq;
using Unity;
using Xunit;

namespace Pegasus.Common.MessagingInterfaces.Tests
{
    public class BaseEngineModuleTests
    {
        private static RecordingModule CreateModule()
        {
            // Strict behaviour makes every unconfigured call throw, so modules built here must
            // never touch the container.
            return new RecordingModule(new Mock<IUnityContainer>(MockBehavior.Strict).Object);
        }

        [Fact]
        public void Constructor_should_throw_exception_on_null_parameters()
        {
            var exception = Assert.Throws<ArgumentNullException>(() => new RecordingModule(null));
            Assert.Equal("container", exception.ParamName);
        }

        [Fact]
        public void Constructor_should_add_diagnostic_extension_only_to_unity_container()
        {
            using (var container = new UnityContainer())
            {
                new RecordingModule(container);
                // Configure returns the extension only if it was added, so a null here means the
                // constructor did not add Diagnostic.
                Assert.NotNull(container.Configure<Diagnostic>());
            }

            var mock = new Mock<IUnityContainer>(MockBehavior.Strict);
            new RecordingModule(mock.Object);
            // For a container that is not a UnityContainer, the constructor must make no calls at
            // all.
            mock.VerifyNoOtherCalls();
        }

        [Fact]
        public void Initialize_should_throw_exception_on_second_call()
        {
            var module = CreateModule();
            module.Initialize();

            var exception = Assert.Throws<AlreadyInitializedException>(module.Initialize);
            Assert.Equal(nameof(RecordingModule), exception.ModuleName);
            // Only one entry appears, because the rejected second call does not rerun
            // DerivedInitialize.
            Assert.Equal(new[] { "Initialize" }, module.Calls);
        }

        [Fact]
        public void Initialize_should_throw_exception_on_second_call_even_if_first_failed()
        {
            var module = CreateModule();
            module.InitializeError = new InvalidOperationException();
            Assert.Throws<InvalidOperationException>(module.Initialize);

            // The failed first attempt still counts as initialization.
            Assert.Throws<AlreadyInitializedException>(module.Initialize);
        }

        [Fact]
        public void ServiceStarted_should_throw_exception_if_not_initialized()
        {
            var module = CreateModule();

            // The task is discarded rather than awaited, so this passes only if the exception is
            // thrown synchronously and not stored in the returned task.
            var exception = Assert.IsType<NotInitializedException>(Record.Exception(() => { module.ServiceStarted(); }));
            Assert.Equal(nameof(RecordingModule), exception.ModuleName);
            Assert.Empty(module.Calls);
        }

        [Fact]
        public void ServiceStarted_should_return_derived_task_and_throw_exception_on_second_call()
        {
            var module = CreateModule();
            // This task never completes, so Assert.Same below proves the base returns this very
            // task instead of wrapping or awaiting it.
            module.StartTask = new TaskCompletionSource<bool>().Task;
            module.Initialize();

            Assert.Same(module.StartTask, module.ServiceStarted());
            var exception = Assert.IsType<AlreadyStartedException>(Record.Exception(() => { module.ServiceStarted(); }));
            Assert.Equal(nameof(RecordingModule), exception.ModuleName);
        }

        [Fact]
        public async Task ServiceStarted_should_throw_exception_on_second_call_even_if_first_faulted()
        {
            var module = CreateModule();
            module.StartTask = Task.FromException(new InvalidOperationException());
            module.Initialize();
            await Assert.ThrowsAsync<InvalidOperationException>(module.ServiceStarted);

            // Even a faulted start leaves the module marked as started.
            Assert.IsType<AlreadyStartedException>(Record.Exception(() => { module.ServiceStarted(); }));
        }

        [Fact]
        public void ServiceStopped_should_throw_exception_if_not_initialized()
        {
            var module = CreateModule();

            Assert.Throws<NotInitializedException>(module.ServiceStopped);
            Assert.Empty(module.Calls);
        }

        [Fact]
        public void ServiceStopped_should_not_throw_even_if_not_started_and_should_allow_start_again()
        {
            var module = CreateModule();
            module.Initialize();
            module.ServiceStopped();
            // Not awaited, because StartTask defaults to an already completed task.
            module.ServiceStarted();
            module.ServiceStopped();
            module.ServiceStarted();

            Assert.Equal(
                new[] { "Initialize", "ServiceStopped", "ServiceStarted", "ServiceStopped", "ServiceStarted" },
                module.Calls);
        }
    }
}
