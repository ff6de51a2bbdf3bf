/*
 * Contracts for test fixtures of BaseEngineModule subclasses, with one test per lifecycle rule: a
 * null constructor argument, a single Initialize, a non-empty QueueName, starting only after
 * Initialize and only once, and stopping allowed without a start but not before Initialize. The
 * generic variant gives each test except the derivation check a parameter of type T, so the test
 * data can be supplied as an argument.
 */
namespace Pegasus.Common.MessagingInterfaces
{
    public interface IBaseEngineModuleTests
    {
        void Class_should_be_derived_from_base_engine_module();
        void Constructor_should_throw_exception_on_null_parameters();
        void Initialize_should_register_expected_services();
        void Initialize_should_throw_exception_on_second_call();
        void QueueName_cannot_be_null_or_empty();
        void ServiceStarted_should_perform_expected_actions();
        void ServiceStarted_should_throw_exception_if_not_initialized();
        void ServiceStarted_should_throw_exception_on_second_call();
        void ServiceStopped_should_not_throw_even_if_not_started();
        void ServiceStopped_should_perform_expected_actions();
        void ServiceStopped_should_throw_exception_if_not_initialized();
    }

    /// <summary>
    /// T is contravariant, so a fixture written for a base argument type also satisfies the
    /// interface for derived types.
    /// </summary>
    public interface IBaseEngineModuleTests<in T>
    {
        void Class_should_be_derived_from_base_engine_module();
        void Constructor_should_throw_exception_on_null_parameters(T value);
        void Initialize_should_register_expected_services(T value);
        void Initialize_should_throw_exception_on_second_call(T value);
        void QueueName_cannot_be_null_or_empty(T value);
        void ServiceStarted_should_perform_expected_actions(T value);
        void ServiceStarted_should_throw_exception_if_not_initialized(T value);
        void ServiceStarted_should_throw_exception_on_second_call(T value);
        void ServiceStopped_should_not_throw_even_if_not_started(T value);
        void ServiceStopped_should_perform_expected_actions(T value);
        void ServiceStopped_should_throw_exception_if_not_initialized(T value);
    }
}
