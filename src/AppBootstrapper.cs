/*
 * Sets up the program's object graph and shows its main window: the constructor's Initialize call
 * runs Configure, which fills a Ninject kernel with bindings from each interface to its class, and
 * startup then asks GetInstance for the IShell view model, which the kernel builds together with
 * its dependencies. Only the event aggregator is bound as one shared instance; the other bindings
 * give a new object on each request.
 */
using Caliburn.Micro;
using FormalLanguages.Factories;
using FormalLanguages.Factories.Implementations;
using FormalLanguages.Interfaces;
using FormalLanguages.Logic.ContextFreeGrammar.BNFNotation.StringParser.Implementations;
using FormalLanguages.Logic.ContextFreeGrammar.BNFNotation.StringParser.Interfaces;
using FormalLanguages.Logic.ContextFreeGrammar.CYKAlgorithm.Implementations;
using FormalLanguages.Logic.ContextFreeGrammar.CYKAlgorithm.Interfaces;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarEngine.Implementations;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarEngine.Interfaces;
using FormalLanguages.Logic.RegularGrammar.GrammarEngine.Implementations;
using FormalLanguages.Logic.RegularGrammar.GrammarEngine.Interfaces;
using FormalLanguages.Logic.Wang.EquationStringCreator.Implementations;
using FormalLanguages.Logic.Wang.EquationStringCreator.Interfaces;
using FormalLanguages.Logic.Wang.ReasoningTree.Implementations;
using FormalLanguages.Logic.Wang.ReasoningTree.Interfaces;
using FormalLanguages.Logic.Wang.WangEngine.Implementations;
using FormalLanguages.Logic.Wang.WangEngine.Interfaces;
using FormalLanguages.ViewModels;
using Ninject;
using System;
using System.Windows;

namespace FormalLanguages
{
    public class AppBootstrapper : BootstrapperBase
    {
        private IKernel kernel;

        public AppBootstrapper()
        {
            Initialize();
        }

        protected override void Configure()
        {
            // GetInstance reads this kernel, so Configure must run before any view model is
            // requested; calling Initialize in the constructor gives that order.
            kernel = new StandardKernel();

            // One shared aggregator lets a message published by one view model reach subscribers
            // in other view models; without singleton scope each would receive its own aggregator.
            kernel.Bind<IEventAggregator>().To<EventAggregator>().InSingletonScope();
            kernel.Bind<IShell>().To<ShellViewModel>();

            kernel.Bind<ITabFactory>().To<TabFactory>();
            kernel.Bind<IWangFactory>().To<WangFactory>();
            kernel.Bind<IRegularGrammarFactory>().To<RegularGrammarFactory>();
            kernel.Bind<IContextFreeGrammarFactory>().To<ContextFreeGrammarFactory>();

            kernel.Bind<IWangEngine>().To<WangEngine>();
            kernel.Bind<IReasoningTree>().To<ReasoningTree>();
            kernel.Bind<IEquationStringHelper>().To<EquationStringHelper>();
            kernel.Bind<IRegularGrammarEngine>().To<RegularGrammarEngine>();
            kernel.Bind<IContextFreeGrammarEngine>().To<ContextFreeGrammarEngine>();
            kernel.Bind<ICYKAlgorithmEngine>().To<CYKAlgorithmEngine>();
            kernel.Bind<IBNFStringParser>().To<BNFStringParser>();
        }

        /// <summary>
        /// The key is ignored: services are resolved by type alone.
        /// </summary>
        protected override object GetInstance(Type _service, string _key)
        {
            return kernel.Get(_service);
        }

        protected override void OnStartup(object _sender, StartupEventArgs _e)
        {
            DisplayRootViewFor<IShell>();
        }
    }
}
