/*
 * Keeps one factory per presenter interface, plus a table of created presenters keyed by the
 * interface's full name and a caller's key. Register must run for a type before
 * CreatePresenterInstance is called for it; that method builds the presenter and stores it in the
 * table. GetPresenterInstance only reads the table and never creates anything.
 */
using System;
using System.Collections.Generic;

namespace Dratara.Application.Presenters.Core
{
    /// <summary>
    /// Presenters are made by the factory registered for their interface; the last one created
    /// under a key is the one GetPresenterInstance returns.
    /// </summary>
    public class ViewPresenterManager : IViewPresenterManager
    {
        private readonly Dictionary<Type, Func<string, object>> _factories = new Dictionary<Type, Func<string, object>>();
        private readonly Dictionary<string, object> _instances = new Dictionary<string, object>();

        public void Register<T>(Func<string, T> factory) where T : class
        {
            // Registering the same T again replaces its earlier factory; the caller's key is
            // passed on to the factory unchanged.
            _factories[typeof(T)] = key => factory(key);
        }

        public T CreatePresenterInstance<T>() where T : class
        {
            return CreatePresenterInstance<T>(null);
        }

        public T CreatePresenterInstance<T>(string key) where T : class
        {
            Func<string, object> factory;
            if (!_factories.TryGetValue(typeof(T), out factory))
            {
                // Thrown before anything is stored, so a failed create leaves any earlier instance
                // under that key in place.
                throw new InvalidOperationException("No presenter registered for " + typeof(T).FullName);
            }
            var presenter = (T)factory(key);
            _instances[InstanceKey(typeof(T), key)] = presenter;
            return presenter;
        }

        public T GetPresenterInstance<T>() where T : class
        {
            return GetPresenterInstance<T>(null);
        }

        public T GetPresenterInstance<T>(string key) where T : class
        {
            object presenter;
            _instances.TryGetValue(InstanceKey(typeof(T), key), out presenter);
            // Returns null when nothing has been created under this type and key, because the
            // failed lookup leaves presenter null.
            return (T)presenter;
        }

        private static string InstanceKey(Type type, string key)
        {
            // For a type named A.IX, key "doc1" gives "A.IX|doc1", and a null key from the
            // parameterless overloads gives "A.IX|".
            return type.FullName + "|" + key;
        }
    }
}
