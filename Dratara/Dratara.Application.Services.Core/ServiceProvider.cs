using System;
using System.Collections.Generic;

namespace Dratara.Application.Services.Core
{
    public interface IServiceProvider
    {
        T GetService<T>();
    }

    /// <summary>
    /// The program's services by type, registered by the main window (the composition root).
    /// </summary>
    public class ServiceProvider : IServiceProvider
    {
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        public void Register<T>(T service)
        {
            _services[typeof(T)] = service;
        }

        /// <summary>
        /// Throws InvalidOperationException for a service nobody registered.
        /// </summary>
        public T GetService<T>()
        {
            object service;
            if (!_services.TryGetValue(typeof(T), out service))
            {
                throw new InvalidOperationException("Service not registered: " + typeof(T).FullName);
            }
            return (T)service;
        }
    }

    /// <summary>
    /// Message boxes and the wait dialog, kept behind one service so that tests can answer them.
    /// </summary>
    public interface IViewLoader
    {
        bool QueryConfirmation(string text, string title);

        void ShowError(string text, string title);

        void ShowWaitDialog(object owner, string text, string title, bool canCancel);

        void CloseWaitDialog();
    }
}
