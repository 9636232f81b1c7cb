/*
 * Exercises the context-free grammar engine with its CYK membership check, and the BNF string
 * parser built on that engine. Productions are written as "left>right" strings. Every test uses
 * the one engine field, and xUnit builds a new class instance for each test method, so no grammar
 * carries over from one test to the next.
 */
using FormalLanguages.Factories.Implementations;
using FormalLanguages.Logic.ContextFreeGrammar.BNFNotation.StringParser.Implementations;
using FormalLanguages.Logic.ContextFreeGrammar.CYKAlgorithm.Implementations;
using FormalLanguages.Logic.ContextFreeGrammar.GrammarEngine.Implementations;
using FormalLanguages.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace FormalLanguages.Tests
{
    public class ContextFreeGrammarTests
    {
        private readonly ContextFreeGrammarEngine engine = new ContextFreeGrammarEngine(new ContextFreeGrammarFactory(), new CYKAlgorithmEngine());

        /// <summary>
        /// Splits each string at '&gt;', so "S&gt;AB" gives left side "S" and right side "AB"; a
        /// string without '&gt;' fails on the [1] index.
        /// </summary>
        private static List<Production> Productions(params string[] _productions)
        {
            return _productions.Select(x => new Production { LeftSide = x.Split('>')[0], RightSide = x.Split('>')[1] }).ToList();
        }

        [Fact]
        public void ProductionsGenerateWordsAndCYKChecksThem()
        {
            engine.CreateGrammarProductions(Productions("S>AB", "A>a", "B>b"), "S");

            // With S>AB, A>a and B>b the only word is ab, so each of the three requested results
            // must be ab; ba fails CYK because no production puts B before A.
            Assert.All(engine.CalculateGrammar(3), x => Assert.Equal("ab", x.Results));
            Assert.True(engine.DoesWordBelongsToGrammar("ab"));
            Assert.False(engine.DoesWordBelongsToGrammar("ba"));
        }

        [Fact]
        public void CYKCombinesLongerSubwords()
        {
            // S>AC with C>SB wraps S as a S b, and S>AB ends it, so the language is a^n b^n;
            // aaabbb needs CYK to join subwords of length 2, 4 and 6, while aabbb and abab have no
            // derivation.
            engine.CreateGrammarProductions(Productions("S>AB", "S>AC", "C>SB", "A>a", "B>b"), "S");

            Assert.True(engine.DoesWordBelongsToGrammar("aaabbb"));
            Assert.False(engine.DoesWordBelongsToGrammar("aabbb"));
            Assert.False(engine.DoesWordBelongsToGrammar("abab"));
        }

        [Theory]
        [InlineData("X", "Źle zdefiniowany symbol startowy")]
        [InlineData("", "Brak symbolu startowego")]
        public void WrongStartSymbolThrows(string _startSymbol, string _error)
        {
            // A start symbol that matches no production and an empty one are both rejected while
            // the productions are created, each with its own message.
            var exception = Assert.Throws<Exception>(() => engine.CreateGrammarProductions(Productions("S>AB", "A>a", "B>b"), _startSymbol));

            Assert.Equal(_error, exception.Message);
        }

        [Theory]
        [InlineData("S>AB", "Brak produkcji dla symbolu B")]
        [InlineData("S>aS", "Wyprowadzenie słowa jest zbyt długie lub się nie kończy")]
        public void GrammarThatCannotEndAWordThrows(string _production, string _error)
        {
            // Creating these grammars succeeds; the error appears only on generation, because S>AB
            // leaves B without productions and S>aS never reaches a word.
            engine.CreateGrammarProductions(Productions(_production, "A>a"), "S");

            Assert.Equal(_error, Assert.Throws<Exception>(() => engine.CalculateGrammar(1)).Message);
        }

        [Fact]
        public void WordsWithLongDerivationsAreDerivedAnew()
        {
            engine.CreateGrammarProductions(Productions("S>AB", "S>AC", "C>SB", "A>a", "B>b", "B>BB"), "S");

            for (int i = 0; i < 20; i++)
            {
                // B>BB lets words grow without bound, and each of twenty calls must still return
                // exactly the six requested words.
                Assert.Equal(6, engine.CalculateGrammar(6).Count);
            }
        }

        [Fact]
        public void EngineWithoutGrammarThrows()
        {
            // Before any grammar is created, generation and CYK checking both throw, each with a
            // different message.
            Assert.Equal("Wprowadź gramatyke!", Assert.Throws<Exception>(() => engine.CalculateGrammar(1)).Message);
            Assert.Equal("Brak zdefiniowanej gramatyki", Assert.Throws<Exception>(() => engine.DoesWordBelongsToGrammar("ab")).Message);
        }

        [Fact]
        public void BNFGrammarGeneratesWords()
        {
            var parser = new BNFStringParser(new ContextFreeGrammarFactory(), engine);

            Assert.True(parser.PrepareLinesFromString("<S>::=a<S>b|ab;", "S"));

            // "<S>::=a<S>b|ab;" gives the alternatives a<S>b and ab, so each word is n a's then n
            // b's; for aabb, half is 2.
            Assert.All(parser.CalculateGrammar(5), x =>
            {
                var half = x.Results.Length / 2;
                Assert.Equal(new string('a', half) + new string('b', half), x.Results);
            });
        }

        [Fact]
        public void BNFLineWithoutLeftSideThrows()
        {
            var parser = new BNFStringParser(new ContextFreeGrammarFactory(), engine);

            // The second line "S::=ab" has no angle brackets around its left side, so parsing the
            // whole string throws.
            Assert.Equal("Błąd w zapisie gramatyki", Assert.Throws<Exception>(() => parser.PrepareLinesFromString("<S>::=a<S>b;S::=ab;", "S")).Message);
        }
    }
}
