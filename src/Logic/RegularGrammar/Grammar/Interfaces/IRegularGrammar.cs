/*
 * Declares a regular grammar as its productions plus its LinearType. AddNewProduction takes no
 * LinearType, unlike IRegProduction.SetProduction, so GrammarLinearType is the only place this
 * contract holds it.
 */
using FormalLanguages.Logic.RegularGrammar.Enums;
using FormalLanguages.Logic.RegularGrammar.GrammarProduction.Production.Interfaces;
using System.Collections.Generic;

namespace FormalLanguages.Logic.RegularGrammar.Grammar.Interfaces
{
    public interface IRegularGrammar
    {
        LinearType GrammarLinearType { get; set; }
        List<IRegProduction> ProductionList { get; set; }
        void AddNewProduction(string _leftSideOfGrammar, string _rightSideOfGrammar, string _startSymbol);
        void SetGrammarLinearType(LinearType _grammarLinearType);
      
    }
}
