// Stand-in for Microsoft.Practices.Unity (Unity 2, as Prism 4 ships it): IUnityContainer and
// UnityContainer, handing every call on to the Unity 5 container.
using System;
using Unity;

namespace Microsoft.Practices.Unity
{
    public interface IUnityContainer
    {
        T Resolve<T>();
        object Resolve(Type t);
        IUnityContainer RegisterInstance<TInterface>(TInterface instance);
    }

    public class UnityContainer : IUnityContainer
    {
        private readonly global::Unity.IUnityContainer _container = new global::Unity.UnityContainer();

        public T Resolve<T>() { return (T)Resolve(typeof(T)); }

        public object Resolve(Type t) { return _container.Resolve(t); }

        public IUnityContainer RegisterInstance<TInterface>(TInterface instance)
        {
            _container.RegisterInstance<TInterface>(instance);
            return this;
        }
    }
}
