// Stand-in for Ninject, which NuGet here does not serve: only the kernel calls that FormalLanguages makes.
using System;

namespace Ninject
{
    public interface IKernel
    {
        IBindingToSyntax<T> Bind<T>();
        T Get<T>();
        object Get(Type _service);
    }

    public interface IBindingToSyntax<T>
    {
        IBindingInSyntax To<TImplementation>() where TImplementation : T;
    }

    public interface IBindingInSyntax
    {
        /// <summary>
        /// Returns void here; Ninject's InSingletonScope returns a syntax for further chaining.
        /// </summary>
        void InSingletonScope();
    }
}
