/*
 * Proves or refutes a sequent given as a left and a right formula string by building a tree of
 * branches, in the style of Wang's algorithm. CreateReasoningTree parses the two strings into a
 * root branch and hands it to Calculate. Calculate rewrites each branch: it flattens left
 * conjunctions and right alternatives, moves top-level negations across the sides, and then tests
 * whether the same literal appears on both sides. If the branch is not closed,
 * FindSentenceToTheDivision splits a remaining compound group into one or more child branches and
 * calls Calculate on each of them, so the tree is built depth-first by mutual recursion. Every
 * branch that is built, and every result record, is appended to the shared reasoningTree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FormalLanguages.Factories;
using FormalLanguages.Logic.Wang.Branches.Interfaces;
using FormalLanguages.Logic.Wang.EquationComponents.Interfaces;
using FormalLanguages.Logic.Wang.EquationStringCreator.Interfaces;
using FormalLanguages.Logic.Wang.ReasoningTree.Interfaces;
using FormalLanguages.Logic.Wang.Relation.Implementations;
using FormalLanguages.Logic.Wang.Result;
using FormalLanguages.Logic.Wang.WangEngine.Interfaces;

namespace FormalLanguages.Logic.Wang.WangEngine.Implementations
{
    /// <include file='WangEngine.xml' path='docs/members[@name="wangEngine"]/WangEngine/*' />
    public class WangEngine : IWangEngine
    {
        /// <summary>
        /// Turns a pair of left and right formula strings into an IBranch structure. Every branch
        /// this class creates, including each rewritten copy, comes from this helper.
        /// </summary>
        private IEquationStringHelper equationStringHelper;
        /// <summary>
        /// Used here only to create the per-step result record that Calculate fills in.
        /// </summary>
        private IWangFactory logicFactory;
        /// <summary>
        /// Accumulates each processed branch and each step result across the whole recursion.
        /// Nothing in this class resets it between calls to CreateReasoningTree.
        /// </summary>
        private IReasoningTree reasoningTree;

        /// <include file='WangEngine.xml' path='docs/members[@name="wangEngine"]/Ctor/*' />
        public WangEngine(IWangFactory _logicFactory, IReasoningTree _reasoningTree, IEquationStringHelper _equationStringHelper)
        {
            logicFactory = _logicFactory;
            reasoningTree = _reasoningTree;
            equationStringHelper = _equationStringHelper;
        }

        /// <include file='WangEngine.xml' path='docs/members[@name="wangEngine"]/CreateNewTree/*' />
        public IBranch CreateReasoningTree(string _leftEquation, string _rightEquation)
        {
            // The root branch built from the raw input strings. Calculate later attaches its
            // children and its result to this object.
            var unProcessedEquation = equationStringHelper.CreateStructureBasedOnEquation(_leftEquation, _rightEquation);
            // The root starts as not proven. Calculate sets IsTrue to true on it only when its own
            // rewritten form closes immediately; a child that closes does not change its parent's
            // flag.
            unProcessedEquation.IsTrue = false;
            reasoningTree.AddNewBranch(unProcessedEquation);
            // Builds the whole subtree synchronously through the Calculate and
            // FindSentenceToTheDivision recursion before the root is returned.
            Calculate(unProcessedEquation);
            return unProcessedEquation;
        }

        /// <exclude />
        private void Calculate(IBranch _branch)
        {
            // Text of each side that is re-parsed below, so the rule methods work on a fresh
            // structure rather than mutating _branch.
            var updatedLeftSentence = "";
            var updatedRightSentence = "";

            // A side whose expression has exactly one group is replaced by RemoveParenthesis's
            // text, so a side such as a single bracketed formula is re-parsed as its inner
            // formula. Any other side keeps its Description as is.
            if (_branch.LeftEquation.Expression.Groups.Count() == 1)
            {
                updatedLeftSentence = _branch.LeftEquation.Expression.RemoveParenthesis();
            }
            else
            {
                updatedLeftSentence = _branch.LeftEquation.Description;
            }

            if (_branch.RightEquation.Expression.Groups.Count() == 1)
            {
                updatedRightSentence = _branch.RightEquation.Expression.RemoveParenthesis();
            }
            else
            {
                updatedRightSentence = _branch.RightEquation.Description;
            }


            // This fresh copy is what the rule methods mutate. _branch is left untouched so it can
            // still be divided below if no rule applies.
            var unProcessedEquation = equationStringHelper.CreateStructureBasedOnEquation(updatedLeftSentence, updatedRightSentence);
            var splitResult = logicFactory.CreateAlgorithmResult();
            // The order of these steps matters. The two relation rewrites turn a top-level
            // Conjunction on the left, or an Alternative on the right, into Common.
            // RemoveNegations only moves negated elements from a side whose relation is Common, so
            // running it first would miss negations inside such a side.
            splitResult.RemoveLeftConjunctions = RemoveLeftConjunctions(unProcessedEquation);
            splitResult.RemoveRightAlternative = RemoveRightAlternative(unProcessedEquation);
            // Passed by ref because every negation move builds a new branch object. After this
            // call unProcessedEquation refers to the final rewritten branch, which may be a
            // different object from the one the earlier two calls changed.
            splitResult.RemoveNegations = RemoveNegations(ref unProcessedEquation);


            // Checked after all rewrites, because the stop test only fires when both sides are
            // Common or None. It also sets IsTrue on unProcessedEquation itself.
            splitResult.EquationIsTrue = CheckStopCondition(unProcessedEquation);

            // Handles a rewritten copy that differs from _branch, or that closes. The else path
            // handles a branch on which no rule applied and which is still open.
            if (splitResult.RemoveNegations
                || splitResult.RemoveLeftConjunctions
                || splitResult.RemoveRightAlternative
                || splitResult.EquationIsTrue)
            {
                if (!splitResult.EquationIsTrue)
                {
                    // The rewritten form becomes the single child, and any further splitting
                    // continues from that child rather than from _branch.
                    _branch.Children.Add(unProcessedEquation);
                    // Recurses: it may add grandchildren under unProcessedEquation and call
                    // Calculate on each of them. It returns false when nothing is left to split,
                    // which leaves an open leaf.
                    splitResult.DividedSentence = FindSentenceToTheDivision(unProcessedEquation);
                }
                else
                {
                    //IsTrue
                    if (splitResult.RemoveNegations || splitResult.RemoveLeftConjunctions || splitResult.RemoveRightAlternative)
                    {
                        // The branch closed only after a rewrite, so the closed rewritten form is
                        // kept as a child to show that step.
                        _branch.IsTrue = true;
                        _branch.Children.Add(unProcessedEquation);
                    }
                    else
                    {
                        // No rewrite happened, so the closed copy would look the same as _branch;
                        // the branch is marked true and gets no child.
                        _branch.IsTrue = true;
                    }
                }
            }
            else
            {
                // No rule applied and the branch is still open, so the split starts from the
                // original branch. Its children attach to _branch, while unProcessedEquation is
                // still registered in the tree below without being attached as a child.
                splitResult.DividedSentence = FindSentenceToTheDivision(_branch);
            }


            // Registration happens after the recursive division returns. Descendants therefore
            // reach reasoningTree before this node's rewritten form, and reasoningTree.Result is
            // filled in the same order.
            reasoningTree.AddNewBranch(unProcessedEquation);
            reasoningTree.Result.Add(splitResult);
            // Links the step record to the branch it describes. DividedSentence is only set on the
            // paths that call FindSentenceToTheDivision.
            _branch.Result = splitResult;
        }

        /// <exclude />
        private bool RemoveLeftConjunctions(IBranch _branch)
        {
            var result = false;
            // Applies only when the whole left side is a top-level conjunction and IsExecutable
            // holds. Changing the relation to Common turns the conjuncts into separate left
            // formulas, which is sound because a conjunction in the antecedent is equivalent to
            // listing its parts.
            if (_branch.LeftEquation.Expression.RelationBetweenElements == RelationType.Conjunction && _branch.LeftEquation.Expression.IsExecutable)
            {
                // Mutates the expression in place, so the caller's branch object carries the
                // change.
                _branch.LeftEquation.Expression.ChangeGroupRelation(RelationType.Common);
                result = true;
            }
            return result;
        }

        /// <exclude />
        private bool RemoveRightAlternative(IBranch _branch)
        {
            // This mirrors the left-conjunction rule for the right side: a top-level alternative
            // in the consequent is split into separate right formulas by making the relation
            // Common.
            var result = false;
            if (_branch.RightEquation.Expression.RelationBetweenElements == RelationType.Alternative && _branch.RightEquation.Expression.IsExecutable)
            {
                _branch.RightEquation.Expression.ChangeGroupRelation(RelationType.Common);
                result = true;
            }
            return result;
        }

        /// <exclude />
        private IBranch FindAndMoveSentences(ref IGroup _baseGroup, string _searchWord, ref IGroup _targetGroup, RelationType _relationType, string _operationType, string _equationDirection)
        {
            // Works on character copies of both sides. The IGroup arguments are only read, and the
            // result is a newly parsed branch built from the edited strings.
            var baseGroupEquationArray = _baseGroup.EquationArray.ToList();
            var targetGroupEquationArray = _targetGroup.EquationArray.ToList();

            // start and finish are the inclusive bounds of the matched occurrence in the base
            // array; equalIndex is the position reached in the search pattern; tempStart is where
            // the current attempt began.
            int start = 0, finish = 0, equalIndex = 0, tempStart = 0;
            switch (_operationType)
            {
                case "Group":
                    // The pattern is the negated, bracketed group. For the search word "b&c",
                    // Insert(0,"~") gives "~b&c", Insert(1,"(") gives "~(b&c", and Insert(len + 2,
                    // ")") gives "~(b&c)".
                    var character = _searchWord.Insert(0, "~").Insert(1, "(").Insert(_searchWord.Count() + 2, ")").ToCharArray();
                    var isFinish = false;
                    // Scans the whole array without stopping at a hit. A later complete match
                    // overwrites start and finish, so the last occurrence is the one removed.
                    for (int i = 0; i < baseGroupEquationArray.Count(); i++)
                    {

                        // A possible match starts here. The inner loop then compares the following
                        // characters with the rest of the pattern.
                        if (baseGroupEquationArray[i] == character[equalIndex])
                        {
                            tempStart = i;
                            equalIndex++;
                            // Advances past the first matched character before the inner
                            // comparison. On success, i is left one past the match, and the for
                            // loop's increment moves on from there.
                            i++;
                            while (!isFinish)
                            {
                                if (baseGroupEquationArray[i] == character[equalIndex])
                                {
                                    equalIndex++;
                                    i++;

                                    if (i == baseGroupEquationArray.Count() || equalIndex == character.Count())
                                    {
                                        finish = i - 1;
                                        equalIndex = 0;
                                        start = tempStart;
                                        isFinish = true;
                                        break;
                                    }
                                }
                                else
                                {
                                    // On a mismatch, the scan rewinds to where the attempt began.
                                    // The outer increment then retries from the next character, so
                                    // overlapping starts are not skipped.
                                    i = tempStart;
                                    equalIndex = 0;
                                    isFinish = true;
                                    break;
                                }
                            }
                            // Resets the inner-loop flag so the next candidate start can run the
                            // inner loop again.
                            isFinish = false;
                        }
                    }
                    // Removes the match together with one adjacent separator so that the list
                    // stays well formed. The separator before the match is preferred whenever the
                    // match does not begin the string.
                    if (start - 1 >= 0)
                    {
                        if (baseGroupEquationArray[start - 1] == (int)_relationType)
                        {
                            // Removes the separator and the match. Example: "a,~(b&c)" gives start
                            // 2 and finish 7, so RemoveRange(1, 7) drops ",~(b&c)" and leaves "a".
                            baseGroupEquationArray.RemoveRange(start - 1, finish - start + 2);
                        }
                    }
                    else if (finish + 1 >= 0)
                    {
                        // This is reached only when start is 0, so the separator after the match
                        // is used instead.
                        if (baseGroupEquationArray[finish + 1] == (int)_relationType)
                        {
                            // With start 0, finish + 2 covers the match plus its trailing
                            // separator. Example: "~(b&c),a" gives finish 5, so RemoveRange(0, 7)
                            // leaves "a".
                            baseGroupEquationArray.RemoveRange(start, finish + 2);
                        }
                    }
                    // Appends the same separator to the other side, then the group in brackets
                    // without its "~". In other words, a negated formula moves to the opposite
                    // side as a positive formula. Example: target "d" becomes "d,(b&c)".
                    targetGroupEquationArray.Add((char)_relationType);
                    targetGroupEquationArray.AddRange(_searchWord.Insert(0, "(").Insert(_searchWord.Count() + 1, ")").ToList());
                    break;
                case "Word":
                    // For a single word the pattern is just "~" followed by the word, with no
                    // brackets. Example: "~p".
                    character = _searchWord.Insert(0, "~").ToCharArray();
                    isFinish = false;
                    for (int i = 0; i < baseGroupEquationArray.Count(); i++)
                    {
                        if (baseGroupEquationArray[i] == character[equalIndex])
                        {
                            tempStart = i;
                            equalIndex++;
                            i++;
                            while (!isFinish)
                            {
                                if (baseGroupEquationArray[i] == character[equalIndex])
                                {
                                    equalIndex++;
                                    i++;

                                    if (i == baseGroupEquationArray.Count() || i == character.Count() || equalIndex == character.Count())
                                    {
                                        finish = i - 1;
                                        equalIndex = 0;
                                        isFinish = true;
                                        start = tempStart;
                                        break;
                                    }
                                }
                                else
                                {
                                    i = tempStart;
                                    equalIndex = 0;
                                    isFinish = true;
                                    break;
                                }
                            }
                            isFinish = false;
                        }
                    }
                    if (start - 1 >= 0)
                    {
                        if (baseGroupEquationArray[start - 1] == (int)_relationType)
                        {
                            // Same removal as in the group case: the preceding separator plus the
                            // match, counted as finish - start + 2 characters.
                            baseGroupEquationArray.RemoveRange(start - 1, finish - start + 2);
                        }
                    }
                    else if (finish + 1 >= 0)
                    {
                        if (baseGroupEquationArray[finish + 1] == (int)_relationType)
                        {
                            baseGroupEquationArray.RemoveRange(start, finish - start + 2);
                        }
                    }
                    // The moved word lands on the other side without its negation sign. Example:
                    // "~p" taken from the left turns right "q" into "q,p".
                    targetGroupEquationArray.Add((char)_relationType);
                    targetGroupEquationArray.AddRange(_searchWord.ToList());
                    break;
            }

            IBranch returnValue;
            // The direction names the side that was searched. For "Right", the edited base becomes
            // the new right side and the extended target becomes the new left side; otherwise the
            // roles are swapped.
            if (_equationDirection == "Right")
            {
                returnValue = equationStringHelper.CreateStructureBasedOnEquation(new string(targetGroupEquationArray.ToArray()), new string(baseGroupEquationArray.ToArray()));
            }
            else
            {
                returnValue = equationStringHelper.CreateStructureBasedOnEquation(new string(baseGroupEquationArray.ToArray()), new string(targetGroupEquationArray.ToArray()));
            }

            return returnValue;
        }

        /// <exclude />
        private bool RemoveNegations(ref IBranch _branch)
        {
            var leftExpression = _branch.LeftEquation.Expression;
            var rightExpression = _branch.RightEquation.Expression;
            var branchBeforeMoves = _branch;
            // The number of negated top-level groups and words on both sides, counted once before
            // any move. It bounds the loop, since each iteration moves at most one element.
            var negationsCount = leftExpression.Groups.Where(x => x.IsNegation == true).Count() + rightExpression.Groups.Where(x => x.IsNegation == true).Count() + leftExpression.Words.Where(x => x.IsNegation == true).Count() + rightExpression.Words.Where(x => x.IsNegation == true).Count();
            // Each pass re-reads the expressions from the newly built branch, so the counts and
            // searches always see the current state.
            for (int i = 0; i < negationsCount; i++)
            {
                // Priority order: negated groups on the left, then negated words on the left, then
                // negated groups on the right, then negated words on the right. A side is only
                // touched when its relation is Common, meaning a plain comma-separated list.
                if (leftExpression.RelationBetweenElements == RelationType.Common && leftExpression.Groups.FirstOrDefault(x => x.IsNegation == true) != null)
                {
                    var firstNegationGroup = leftExpression.Groups.FirstOrDefault(x => x.IsNegation == true);
                    // Replaces _branch with a new branch in which the first negated left group has
                    // moved, un-negated, to the end of the right side.
                    _branch = FindAndMoveSentences(ref leftExpression, firstNegationGroup.Description, ref rightExpression, RelationType.Common, "Group", "Left");
                    // Refreshes the local views because the old expression objects belong to the
                    // branch that was just replaced.
                    leftExpression = _branch.LeftEquation.Expression;
                    rightExpression = _branch.RightEquation.Expression;
                }
                else if (leftExpression.RelationBetweenElements == RelationType.Common && leftExpression.Words.FirstOrDefault(x => x.IsNegation == true) != null)
                {
                    var firstNegationSentence = leftExpression.Words.FirstOrDefault(x => x.IsNegation == true);
                    _branch = FindAndMoveSentences(ref leftExpression, firstNegationSentence.Description, ref rightExpression, RelationType.Common, "Word", "Left");
                    leftExpression = _branch.LeftEquation.Expression;
                    rightExpression = _branch.RightEquation.Expression;
                }
                else if (rightExpression.RelationBetweenElements == RelationType.Common && rightExpression.Groups.FirstOrDefault(x => x.IsNegation == true) != null)
                {
                    var firstNegationGroup = rightExpression.Groups.FirstOrDefault(x => x.IsNegation == true);
                    _branch = FindAndMoveSentences(ref rightExpression, firstNegationGroup.Description, ref leftExpression, RelationType.Common, "Group", "Right");
                    leftExpression = _branch.LeftEquation.Expression;
                    rightExpression = _branch.RightEquation.Expression;
                }
                else if (rightExpression.RelationBetweenElements == RelationType.Common && rightExpression.Words.FirstOrDefault(x => x.IsNegation == true) != null)
                {
                    var firstNegationSentence = rightExpression.Words.FirstOrDefault(x => x.IsNegation == true);
                    _branch = FindAndMoveSentences(ref rightExpression, firstNegationSentence.Description, ref leftExpression, RelationType.Common, "Word", "Right");
                    leftExpression = _branch.LeftEquation.Expression;
                    rightExpression = _branch.RightEquation.Expression;
                }
            }
            // Every move yields a new object from the helper, so a reference change means at least
            // one negation was moved. Example: "a,~b ⊢ c" becomes "a ⊢ c,b" and returns true.
            return _branch != branchBeforeMoves;
        }

        /// <exclude />
        private bool CheckStopCondition(IBranch _branch)
        {
            var checkStopConditionResult = false;
            // Only tests sides with no pending top-level conjunction or alternative, that is,
            // Common or None on each side. A side that still needs splitting is never reported as
            // closed.
            if ((_branch.LeftEquation.Expression.RelationBetweenElements == RelationType.Common &&
                 _branch.RightEquation.Expression.RelationBetweenElements == RelationType.Common) ||
                (_branch.LeftEquation.Expression.RelationBetweenElements == RelationType.Common &&
                 _branch.RightEquation.Expression.RelationBetweenElements == RelationType.None) ||
                (_branch.LeftEquation.Expression.RelationBetweenElements == RelationType.None &&
                 _branch.RightEquation.Expression.RelationBetweenElements == RelationType.Common) ||
                (_branch.LeftEquation.Expression.RelationBetweenElements == RelationType.None && _branch.RightEquation.Expression.RelationBetweenElements == RelationType.None))
            {

                // The branch closes when any right-side word matches a left-side word with the
                // same Description and the same negation flag. Example: "a,b ⊢ c,a" matches on
                // "a". Only words are compared, never groups, and the loop runs to the end even
                // after a match.
                _branch.RightEquation.Expression.Words.ForEach(x =>
                {
                    if (x.IsNegation)
                    {
                        // A negated right word needs a negated left word with the same
                        // description, and a plain word needs a plain one; "~a" on one side and
                        // "a" on the other is not a match.
                        if (_branch.LeftEquation.Expression.Words.Find(y => y.Description == x.Description && y.IsNegation == true) != null)
                        {
                            checkStopConditionResult = true;
                            _branch.IsTrue = true;
                        }
                    }
                    else
                    {
                        if (_branch.LeftEquation.Expression.Words.Find(y => y.Description == x.Description && y.IsNegation == false) != null)
                        {
                            checkStopConditionResult = true;
                            _branch.IsTrue = true;
                        }
                    }
                });
            }
            return checkStopConditionResult;
        }

        /// <exclude />
        private bool FindSentenceToTheDivision(IBranch _branch)
        {
            // Tries the division rules in a fixed order and applies only the first that matches.
            // Each applied rule creates children, recurses into them through Calculate, and
            // returns true.
            var leftGroup = _branch.LeftEquation.Expression;
            var rightGroup = _branch.RightEquation.Expression;
            IBranch newLeftBranch;
            IBranch newRightBranch;
            // Left conjunction inside a list: this needs no fork. Example: left "a,(b&c)" becomes
            // "a,b,c" in a single child.
            if ((leftGroup.RelationBetweenElements == RelationType.Common || leftGroup.RelationBetweenElements == RelationType.None) && leftGroup.Groups.FirstOrDefault(x => x.IsNegation == false && x.RelationBetweenElements == RelationType.Conjunction) != null)
            {
                var groupToDivide = leftGroup.Groups.FirstOrDefault(x => x.RelationBetweenElements == RelationType.Conjunction && x.IsNegation == false);
                var newEquation = "";
                // Builds the group's text with every '&' replaced by a comma. Nested groups inside
                // it are flattened character by character as well.
                groupToDivide.Description.ToList().ForEach(x =>
                {
                    if (x == '&')
                    {
                        newEquation += ',';
                    }
                    else
                    {
                        newEquation += x;
                    }
                });
                // String.Replace substitutes every occurrence of the bracketed group text in the
                // left description, not just the first one.
                var dividedDescription = leftGroup.Description.Replace("(" + groupToDivide.Description + ")", newEquation);
                newLeftBranch = equationStringHelper.CreateStructureBasedOnEquation(dividedDescription, rightGroup.Description);
                _branch.Children.Add(newLeftBranch);
                // Recursion continues on the single new child, which is attached to this branch
                // before it is calculated.
                Calculate(newLeftBranch);
                return true;
            }
            else if ((rightGroup.RelationBetweenElements == RelationType.Common || rightGroup.RelationBetweenElements == RelationType.None) && rightGroup.Groups.FirstOrDefault(x => x.IsNegation == false && x.RelationBetweenElements == RelationType.Alternative) != null)
            {
                var groupToDivide = rightGroup.Groups.FirstOrDefault(x => x.RelationBetweenElements == RelationType.Alternative && x.IsNegation == false);
                var newEquation = "";
                groupToDivide.Description.ToList().ForEach(x =>
                {
                    if (x == '|')
                    {
                        newEquation += ',';
                    }
                    else
                    {
                        newEquation += x;
                    }
                });
                var dividedDescription = rightGroup.Description.Replace("(" + groupToDivide.Description + ")", newEquation);
                newLeftBranch = equationStringHelper.CreateStructureBasedOnEquation(leftGroup.Description, dividedDescription);
                _branch.Children.Add(newLeftBranch);
                Calculate(newLeftBranch);
                return true;
            }
            else if ((leftGroup.RelationBetweenElements == RelationType.Common || leftGroup.RelationBetweenElements == RelationType.None) && leftGroup.Groups.FirstOrDefault(x => x.IsNegation == false && x.RelationBetweenElements == RelationType.Alternative) != null)
            {
                // Left alternative: this forks. One child is made for each element of the
                // alternative, so the sequent holds only if every case holds.
                var groupToDivide = leftGroup.Groups.FirstOrDefault(x => x.RelationBetweenElements == RelationType.Alternative && x.IsNegation == false);
                // The words come first, then the nested groups. Example: left "a,(b|c)" with right
                // "d" gives the children "a,b ⊢ d" and "a,c ⊢ d".
                groupToDivide.Words.Cast<IEquationComponent>().Concat(groupToDivide.Groups).ToList().ForEach(Y =>
                                                        {
                                                            string newEquation = "";
                                                            // A nested group element is re-wrapped in brackets
                                                            // so the parser reads it as one formula.
                                                            string element = Y is IGroup ? "(" + Y.Description + ")" : Y.Description;

                                                            // Each child's left side is rebuilt from the parts,
                                                            // not edited as text. The order is words first, then
                                                            // other groups, then the chosen element, each with
                                                            // "~" restored where the part is negated.
                                                            leftGroup.Words.ForEach(x =>
                                                            {
                                                                if (x.IsNegation)
                                                                {
                                                                    newEquation = newEquation + "~" + x.Description + ",";
                                                                }
                                                                else
                                                                {
                                                                    newEquation += x.Description + ",";
                                                                }
                                                            });

                                                            leftGroup.Groups.ForEach(x =>
                                                                                {
                                                                                    // Leaves out the group being divided by comparing
                                                                                    // descriptions. Any other group with identical text
                                                                                    // is therefore left out as well.
                                                                                    if (x.Description != groupToDivide.Description)
                                                                                    {
                                                                                        if (x.IsNegation)
                                                                                        {
                                                                                            newEquation = newEquation + "~" + '(' + x.Description + ')' + ",";
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            newEquation = newEquation + '(' + x.Description + ')' + ",";
                                                                                        }
                                                                                    }
                                                                                });
                                                            // The chosen element is appended last and without a
                                                            // trailing comma, so the list ends cleanly.
                                                            if (Y.IsNegation)
                                                            {
                                                                newEquation = newEquation + "~" + element;
                                                            }
                                                            else
                                                            {
                                                                newEquation += element;
                                                            }

                                                            // Only the left side changes; the right side text is
                                                            // reused for every child.
                                                            newLeftBranch = equationStringHelper.CreateStructureBasedOnEquation(newEquation, rightGroup.Description);
                                                            _branch.Children.Add(newLeftBranch);
                                                            Calculate(newLeftBranch);
                                                        });
                // Returns true after all children are processed. Whether each child closed is
                // recorded on that child, not here.
                return true;
            }
            else if ((rightGroup.RelationBetweenElements == RelationType.Common || rightGroup.RelationBetweenElements == RelationType.None) && rightGroup.Groups.FirstOrDefault(x => x.IsNegation == false && x.RelationBetweenElements == RelationType.Conjunction) != null)
            {
                var groupToDivide = rightGroup.Groups.FirstOrDefault(x => x.RelationBetweenElements == RelationType.Conjunction && x.IsNegation == false);
                // Right conjunction: this forks. One child is made per conjunct, each keeping the
                // rest of the right list. Example: right "a,(b&c)" with left "d" gives "d ⊢ a,b"
                // and "d ⊢ a,c".
                groupToDivide.Words.Cast<IEquationComponent>().Concat(groupToDivide.Groups).ToList().ForEach(Y =>
                                                        {
                                                            string newEquation = "";
                                                            string element = Y is IGroup ? "(" + Y.Description + ")" : Y.Description;

                                                            rightGroup.Words.ForEach(x =>
                                                            {
                                                                if (x.IsNegation)
                                                                {
                                                                    newEquation = newEquation + "~" + x.Description + ",";
                                                                }
                                                                else
                                                                {
                                                                    newEquation = newEquation + x.Description + ",";
                                                                }

                                                            });
                                                            rightGroup.Groups.ForEach(x =>
                                                            {
                                                                if (x.Description != groupToDivide.Description)
                                                                {
                                                                    if (x.IsNegation)
                                                                    {
                                                                        newEquation = newEquation + "~" + '(' + x.Description + ')' + ",";
                                                                    }
                                                                    else
                                                                    {
                                                                        newEquation = newEquation + '(' + x.Description + ')' + ",";
                                                                    }
                                                                }
                                                            });
                                                            if (Y.IsNegation)
                                                            {
                                                                newEquation = newEquation + "~" + element;
                                                            }
                                                            else
                                                            {
                                                                newEquation += element;
                                                            }
                                                            // Only the right side is rebuilt, and the left
                                                            // description is shared by every child.
                                                            newRightBranch = equationStringHelper.CreateStructureBasedOnEquation(leftGroup.Description, newEquation);
                                                            _branch.Children.Add(newRightBranch);
                                                            Calculate(newRightBranch);
                                                        });
                return true;
            }
            else if ((leftGroup.RelationBetweenElements == RelationType.Common || leftGroup.RelationBetweenElements == RelationType.None) && leftGroup.Groups.FirstOrDefault(x => x.IsNegation == false && x.RelationBetweenElements == RelationType.Alternative) != null)
            {
                var groupToDivide = leftGroup.Groups.FirstOrDefault(x => x.RelationBetweenElements == RelationType.Alternative && x.IsNegation == false);
                groupToDivide.Words.ForEach(Y =>
                                                        {
                                                            string newEquation = "";

                                                            leftGroup.Words.ForEach(x =>
                                                            {
                                                                if (x.IsNegation)
                                                                {
                                                                    newEquation = newEquation + "~" + x.Description + ",";
                                                                }
                                                                else
                                                                {
                                                                    newEquation = newEquation + x.Description + ",";
                                                                }
                                                            });
                                                            leftGroup.Groups.ForEach(x =>
                                                            {
                                                                if (x.Description != groupToDivide.Description)
                                                                {
                                                                    if (x.IsNegation)
                                                                    {
                                                                        newEquation = newEquation + "~" + '(' + x.Description + ')' + ",";
                                                                    }
                                                                    else
                                                                    {
                                                                        newEquation = newEquation + '(' + x.Description + ')' + ",";
                                                                    }
                                                                }
                                                            });

                                                            if (Y.IsNegation)
                                                            {
                                                                newEquation = newEquation + "~" + Y.Description;
                                                            }
                                                            else
                                                            {
                                                                newEquation += Y.Description;
                                                            }
                                                            newLeftBranch = equationStringHelper.CreateStructureBasedOnEquation(newEquation, rightGroup.Description);
                                                            _branch.Children.Add(newLeftBranch);
                                                            Calculate(newLeftBranch);
                                                        });
                return true;
            }
            else if ((rightGroup.RelationBetweenElements == RelationType.Common || rightGroup.RelationBetweenElements == RelationType.None) && rightGroup.Groups.FirstOrDefault(x => x.IsNegation == false && x.RelationBetweenElements == RelationType.Conjunction) != null)
            {
                var groupToDivide = rightGroup.Groups.FirstOrDefault(x => x.RelationBetweenElements == RelationType.Conjunction && x.IsNegation == false);
                groupToDivide.Words.ForEach(Y =>
                                                        {
                                                            string newEquation = "";
                                                            rightGroup.Words.ForEach(x =>
                                                            {
                                                                if (x.IsNegation)
                                                                {
                                                                    newEquation = newEquation + "~" + x.Description + ",";
                                                                }
                                                                else
                                                                {
                                                                    newEquation = newEquation + x.Description + ",";
                                                                }

                                                            });
                                                            rightGroup.Groups.ForEach(x =>
                                                            {
                                                                if (x.Description != groupToDivide.Description)
                                                                {
                                                                    if (x.IsNegation)
                                                                    {
                                                                        newEquation = newEquation + "~" + '(' + x.Description + ')' + ",";
                                                                    }
                                                                    else
                                                                    {
                                                                        newEquation = newEquation + '(' + x.Description + ')' + ",";
                                                                    }
                                                                }
                                                            });

                                                            if (Y.IsNegation)
                                                            {
                                                                newEquation = newEquation + "~" + Y.Description;
                                                            }
                                                            else
                                                            {
                                                                newEquation += Y.Description;
                                                            }

                                                            newRightBranch = equationStringHelper.CreateStructureBasedOnEquation(leftGroup.Description, newEquation);
                                                            _branch.Children.Add(newRightBranch);
                                                            Calculate(newRightBranch);
                                                        });
                return true;
            }
            else if (rightGroup.RelationBetweenElements == RelationType.Conjunction && rightGroup.Groups.FirstOrDefault(x => x.IsNegation == false) != null && rightGroup.Words.Count() == 0)
            {
                // A whole right side that is a top-level conjunction of groups with no bare words:
                // one child is made per conjunct group, including negated ones. Example: right
                // "(a|b)&(c|d)" gives the right sides "a|b" and "c|d".
                rightGroup.Groups.ForEach(x =>
                {
                    // A plain group is passed without brackets so its inner relation becomes the
                    // child's top-level relation. A negated group keeps its brackets after "~" so
                    // the negation still covers the whole group.
                    var newEquation = x.IsNegation ? "~(" + x.Description + ")" : x.Description;
                    newRightBranch = equationStringHelper.CreateStructureBasedOnEquation(leftGroup.Description, newEquation);
                    _branch.Children.Add(newRightBranch);

                    Calculate(newRightBranch);
                });
                return true;
            }
            // No rule matched: the branch stays an open leaf, and Calculate records false as its
            // DividedSentence.
            return false;
        }
    }
}
