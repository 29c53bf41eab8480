// Stand-in for Unity's service locator adapter (package Unity.ServiceLocation), which no registry
// here serves: it answers CommonServiceLocator's calls from an IUnityContainer.
using System;
using System.Collections.Generic;

using CommonServiceLocator;

namespace Unity.ServiceLocation
{
    public class UnityServiceLocator : ServiceLocatorImplBase
    {
        private readonly IUnityContainer container;

        public UnityServiceLocator(IUnityContainer container)
        {
            this.container = container;
        }

        protected override object DoGetInstance(Type serviceType, string key)
        {
            return container.Resolve(serviceType, key);
        }

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            return container.ResolveAll(serviceType);
        }
    }
}
