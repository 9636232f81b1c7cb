/*
 * Drives the regular-grammar view model the way its view would: properties are set, then the
 * button methods are called. Productions are given as "left>right" strings. In these tests combo
 * box index 1 selects right-linear and 0 selects left-linear. Errors are read from CurrentContext
 * and Error, not caught as exceptions.
 */
using FormalLanguages.Factories.Implementations;
using FormalLanguages.Logic.RegularGrammar.GrammarEngine.Implementations;
using FormalLanguages.Model;
using FormalLanguages.ViewModels;
using System;
using Xunit;

namespace FormalLanguages.Tests
{
    public class RegularGrammarTests
    {
        private static RegularGrammarViewModel CreateViewModel(int _linearType, string _startSymbol, params string[] _productions)
        {
            var viewModel = new RegularGrammarViewModel(new RegularGrammarEngine(new RegularGrammarFactory()))
            {
                ComboBoxSelectedIdex = _linearType,
                StartSymbol = _startSymbol,
                AddProductionQuantity = _productions.Length.ToString()
            };
            // AddNewProduction adds as many empty rows as AddProductionQuantity gives, and the
            // loop then fills those rows by index.
            viewModel.AddNewProduction();
            for (int i = 0; i < _productions.Length; i++)
            {
                viewModel.RegularProductions[i].LeftSide = _productions[i].Split('>')[0];
                viewModel.RegularProductions[i].RightSide = _productions[i].Split('>')[1];
            }
            return viewModel;
        }

        private static string CheckWord(RegularGrammarViewModel _viewModel, string _word)
        {
            // CalculateAffiliation reads WordToChecking and leaves its membership message in
            // Result.
            _viewModel.WordToChecking = _word;
            _viewModel.CalculateAffiliation();
            return _viewModel.Result;
        }

        [Fact]
        public void RightLinearGrammarGeneratesAndChecksWords()
        {
            var viewModel = CreateViewModel(1, "S", "S>aA", "A>bA", "A>b");
            viewModel.NumberOfWords = "5";

            viewModel.GenerateWords();
            // Generating twice must still leave exactly five words, so the second call replaces
            // the first output rather than adding to it.
            viewModel.GenerateWords();

            var words = viewModel.SampleWords.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(5, words.Length);
            // S>aA, A>bA and A>b give a followed by one or more b; abbb belongs, ba does not, and
            // a check leaves the Regular context shown.
            Assert.All(words, x => Assert.Matches("^ab+$", x));
            Assert.Equal("Słowo należy do gramatyki", CheckWord(viewModel, "abbb"));
            Assert.Equal("Słowo nie należy do gramatyki", CheckWord(viewModel, "ba"));
            Assert.Equal("Regular", viewModel.CurrentContext);
        }

        [Fact]
        public void LeftLinearGrammarBuildsWordsFromTheRight()
        {
            // Left-linear rules put the non-terminal first: S>Ab, A>Aa and A>a give one or more a
            // then b, so aab belongs and aba does not.
            var viewModel = CreateViewModel(0, "S", "S>Ab", "A>Aa", "A>a");
            viewModel.NumberOfWords = "5";

            viewModel.GenerateWords();

            Assert.All(viewModel.SampleWords.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries), x => Assert.Matches("^a+b$", x));
            Assert.Equal("Słowo należy do gramatyki", CheckWord(viewModel, "aab"));
            Assert.Equal("Słowo nie należy do gramatyki", CheckWord(viewModel, "aba"));
        }

        [Theory]
        [InlineData("X", "S>aA", "Źle zdefiniowany symbol startowy")]
        [InlineData("S", "S>Ab", "Typ wprowadzonej gramatyki nie jest zgodny z wybranym")]
        public void GrammarErrorShowsErrorContext(string _startSymbol, string _production, string _error)
        {
            // Each case adds A>b as a second row; X matches no left side, and S>Ab is left-linear
            // while index 1 selects right-linear.
            var viewModel = CreateViewModel(1, _startSymbol, _production, "A>b");

            viewModel.GenerateWords();

            Assert.Equal("Error", viewModel.CurrentContext);
            Assert.Equal(_error, viewModel.Error);
        }

        [Fact]
        public void CheckingUsesTheProductionsAsTheyAreNow()
        {
            var viewModel = CreateViewModel(1, "S", "S>aA", "A>b");

            Assert.Equal("Słowo należy do gramatyki", CheckWord(viewModel, "ab"));
            // Editing a row after a successful check changes the next answer, so each check reads
            // the rows as they are at that moment.
            viewModel.RegularProductions[1].RightSide = "c";
            Assert.Equal("Słowo nie należy do gramatyki", CheckWord(viewModel, "ab"));
            Assert.Equal("Regular", viewModel.CurrentContext);
        }

        [Fact]
        public void CheckingStopsAtTheFirstLetterOfTheWord()
        {
            var viewModel = CreateViewModel(1, "S", "S>aA", "S>c", "A>bA", "A>b");

            // S>c accepts c directly; b and bb begin with a letter that no production of S starts
            // with, so both are rejected.
            Assert.Equal("Słowo należy do gramatyki", CheckWord(viewModel, "c"));
            Assert.Equal("Słowo nie należy do gramatyki", CheckWord(viewModel, "b"));
            Assert.Equal("Słowo nie należy do gramatyki", CheckWord(viewModel, "bb"));
            Assert.Equal("Regular", viewModel.CurrentContext);
        }

        [Fact]
        public void GenerationStartsAndEndsWithTheStartSymbolsProductions()
        {
            // The rows are out of order and B>d cannot be reached from S; every word must still be
            // exactly abc, going S>aA, then A>bS, then ending with S>c.
            var viewModel = CreateViewModel(1, "S", "A>bS", "B>d", "S>aA", "S>c");
            viewModel.NumberOfWords = "5";

            viewModel.GenerateWords();

            Assert.All(viewModel.SampleWords.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries), x => Assert.Equal("abc", x));
        }

        [Fact]
        public void EndlessDerivationShowsErrorContext()
        {
            // No production of A ends in a terminal alone, so A>bA never finishes, and generation
            // switches to the Error context with the endless-derivation message.
            var viewModel = CreateViewModel(1, "S", "S>aA", "A>bA");

            viewModel.GenerateWords();

            Assert.Equal("Error", viewModel.CurrentContext);
            Assert.Equal("Wyprowadzenie słowa jest zbyt długie lub się nie kończy", viewModel.Error);
        }

        [Fact]
        public void NonNumericProductionQuantityAddsNoRows()
        {
            // A quantity that is not a number adds no rows and throws nothing, so the two existing
            // rows remain.
            var viewModel = CreateViewModel(1, "S", "S>aA", "A>b");
            viewModel.AddProductionQuantity = "abc";

            viewModel.AddNewProduction();

            Assert.Equal(2, viewModel.RegularProductions.Count);
        }
    }
}
