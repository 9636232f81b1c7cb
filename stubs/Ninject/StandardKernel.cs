// Stand-in for Ninject, which NuGet here does not serve: the kernel hands the container work on to
// Microsoft.Extensions.DependencyInjection. Bindings are transient unless InSingletonScope is asked for;
// the kernel answers for IKernel itself, and an unbound concrete class is built by constructor injection.
using Microsoft.Extensions.DependencyInjection;
using System;

namespace Ninject
{
    public class StandardKernel : IKernel
    {
        private readonly ServiceCollection services = new ServiceCollection();
        private ServiceProvider provider;

        public StandardKernel()
        {
            services.AddSingleton<IKernel>(this);
        }

        public IBindingToSyntax<T> Bind<T>()
        {
            provider = null;
            return new Binding<T>(services);
        }

        public T Get<T>()
        {
            return (T)Get(typeof(T));
        }

        public object Get(Type _service)
        {
            if (provider == null)
            {
                provider = services.BuildServiceProvider();
            }
            return provider.GetService(_service) ?? ActivatorUtilities.CreateInstance(provider, _service);
        }

        private class Binding<T> : IBindingToSyntax<T>, IBindingInSyntax
        {
            private readonly IServiceCollection services;
            private ServiceDescriptor descriptor;

            public Binding(IServiceCollection _services)
            {
                services = _services;
            }

            public IBindingInSyntax To<TImplementation>() where TImplementation : T
            {
                descriptor = ServiceDescriptor.Transient(typeof(T), typeof(TImplementation));
                services.Add(descriptor);
                return this;
            }

            public void InSingletonScope()
            {
                services[services.IndexOf(descriptor)] = ServiceDescriptor.Singleton(typeof(T), descriptor.ImplementationType);
            }
        }
    }
}
