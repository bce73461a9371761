// Stand-in for Microsoft.Practices.ServiceLocation (which Prism 4 uses to create registered views)
// and Prism 4's UnityServiceLocatorAdapter.
using System;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;

namespace Microsoft.Practices.ServiceLocation
{
    public interface IServiceLocator
    {
        object GetInstance(Type serviceType);
    }

    public delegate IServiceLocator ServiceLocatorProvider();

    public static class ServiceLocator
    {
        private static ServiceLocatorProvider _provider;

        public static IServiceLocator Current { get { return _provider(); } }

        public static void SetLocatorProvider(ServiceLocatorProvider newProvider) { _provider = newProvider; }
    }
}

namespace Microsoft.Practices.Prism.UnityExtensions
{
    public class UnityServiceLocatorAdapter : IServiceLocator
    {
        private readonly IUnityContainer _container;

        public UnityServiceLocatorAdapter(IUnityContainer container) { _container = container; }

        /// <summary>
        /// Resolution errors pass through unwrapped here, whereas the library's locator base class
        /// wraps them in ActivationException.
        /// </summary>
        public object GetInstance(Type serviceType) { return _container.Resolve(serviceType); }
    }
}
