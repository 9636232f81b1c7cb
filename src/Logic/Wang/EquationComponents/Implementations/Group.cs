/*
 * Parses expression text into one-character words and parenthesised subgroups, all made through
 * the factory, and links neighbouring elements with the operator found between them.
 * SetDescription keeps the text as a char array and records where each operator sits. It passes
 * each outer parenthesised span to a new group's SetDescription, so nesting is parsed again.
 * ChangeGroupRelation later rewrites those operator positions and every element's relation type to
 * a single new type.
 */
using FormalLanguages.Factories;
using FormalLanguages.Logic.Wang.EquationComponents.Interfaces;
using FormalLanguages.Logic.Wang.EquationStringCreator.Interfaces;
using FormalLanguages.Logic.Wang.Relation.Implementations;
using FormalLanguages.Logic.Wang.Relation.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace FormalLanguages.Logic.Wang.EquationComponents.Implementations
{
	public class Group : EquationComponent, IGroup
	{
		private IWangFactory logicFactory;
		private IEquationStringHelper equationStringHelper;
		private char[] equationArray;
		/// <summary>
		/// Positions in equationArray of each '&amp;', '|' or ',' found by SetDescription;
		/// ChangeGroupRelation overwrites exactly these positions.
		/// </summary>
		private List<int> logicSignIndex = new List<int>();
		/// <summary>
		/// Set by '~' and cleared once the next element or operator has been handled; because it is
		/// a field, it survives between calls.
		/// </summary>
		private bool lastElementWasNegated = false;
		private List<IGroup> groups = new List<IGroup>();
		private List<IWord> words = new List<IWord>();
		private RelationType relationBetweenElements = RelationType.None;
		private bool isExecutable = false;
		
		public Group(IWangFactory _logicFactory, IEquationStringHelper _equationStringHelper)
		{
			this.logicFactory = _logicFactory;
			this.equationStringHelper = _equationStringHelper;
		}

		public List<IGroup> Groups
		{
			get
			{
				return this.groups;
			}
			set
			{
				this.groups = value;
			}
		}

		public List<IWord> Words
		{
			get
			{
				return this.words;
			}
			set
			{
				this.words = value;
			}
		}
		public IGroup LastSetGroup
		{
			get
			{
				return groups.Last();
			}
		}
		public IWord LastSetWord 
		{
			get
			{
				return words.Last();
			}
		}

		public RelationType RelationBetweenElements 
		{
			get
			{
				return this.relationBetweenElements;
			}
			set
			{
				this.relationBetweenElements = value;
			}
		}

		public bool IsExecutable 
		{  
			get
			{
				return this.isExecutable;
			}
			set
			{
				this.isExecutable = value;
			}
		}

		public IWord CreateNewWord(string _description)
		{
			var word = logicFactory.CreateNewWord();
			word.SetDescription(_description);
			this.Words.Add(word);
			return word;
		}

		public IGroup CreateNewGroup(string _description)
		{
			var group = logicFactory.CreateNewGroup();
			group.SetDescription(_description);
			this.Groups.Add(group);
			return group;
		}

		public void SetRelationBetweenGroupElements(
            IEquationComponent _firstComponent, 
            IEquationComponent _secondComponent, 
            RelationType _relationType)
		{
			// Both components get a fresh Relation aimed at the other, which replaces any earlier
			// one, and RelationBetweenElements takes the latest type.
			_firstComponent.Relation = logicFactory.CreateNewRelation();
			_firstComponent.Relation.RelationType = _relationType;
			_firstComponent.Relation.RelatedObject = _secondComponent;

			_secondComponent.Relation = logicFactory.CreateNewRelation();
			_secondComponent.Relation.RelationType = _relationType;
			_secondComponent.Relation.RelatedObject = _firstComponent;
			RelationBetweenElements = _relationType;
		}

		public void ChangeGroupRelation(RelationType _relationType)
		{
			RelationBetweenElements = _relationType;
			// Each operator character becomes the char whose code equals the enum's underlying
			// value, and the description is rebuilt from the array at the end.
			this.logicSignIndex.ForEach(x => this.equationArray[x] = (char)_relationType);

			// Expects every word and group to hold a Relation already, which linking provides only
			// when the group has two or more elements.
			Words.ForEach(x =>
			{
				x.Relation.RelationType = _relationType;
			});
			Groups.ForEach(x =>
			{
				x.Relation.RelationType = _relationType;
				x.IsExecutable = true;
			});
			this.Description = new string(this.equationArray);
		}

		public char[] EquationArray
		{
			get
			{
				return this.equationArray;
			}
		}

		public override void SetDescription(string _description)
		{
			int parenthesisCounting = 0;
			// Each call appends to Words, Groups and logicSignIndex without clearing what earlier
			// calls added.
			this.equationArray = _description.ToCharArray();
			base.SetDescription(new string(this.equationArray));
			
			var elementsCreatedInCurrentAddingStep = new List<IEquationComponent>();
			var elementCounter = 0;

			// i only bounds the loop, and elementCounter is the real cursor. Both advance one step
			// per ordinary character, and a parenthesised span sets i to its last index so the two
			// stay aligned.
			for (int i = 0; i < equationArray.Length; i++)
			{
				if (equationArray[elementCounter] == '(')
				{
					var oneElementCreated = false;
					var elementValue = "";
					// Gathers the text between the outer parentheses and keeps the inner ones, so
					// "(a&(b|c))" yields the subgroup text "a&(b|c)", which is split again.
					while (!oneElementCreated)
                    {
						if (equationArray[elementCounter] == '(')
						{
							if (parenthesisCounting > 0)
							{
								elementValue += equationArray[elementCounter];
							}
							parenthesisCounting++;
							elementCounter++;
						}
						else if (equationArray[elementCounter] == ')')
						{
							parenthesisCounting--;
							if (parenthesisCounting == 0)
							{
								elementsCreatedInCurrentAddingStep.Add(CreateNewGroup(elementValue));
								i = elementCounter;
								elementCounter++;
								oneElementCreated = true;
								break;
							}
							else
							{
								elementValue += equationArray[elementCounter];
								elementCounter++;
							}
						}
						else
						{
							elementValue += equationArray[elementCounter];
							elementCounter++;
						}

						// An unclosed '(' consumes the text to its end and creates no group.
						if (elementCounter == equationArray.Length)
						{
							oneElementCreated = true;
							i = elementCounter;
							break;
						}
					}

					// A pending '~' negates the element just added, so "~(a|b)" gives a negated
					// subgroup.
					if (lastElementWasNegated)
					{
						//wstaw do listy ostatni element erajest negacja
						elementsCreatedInCurrentAddingStep.Last().IsNegation = true;
					}
					lastElementWasNegated = false;
				}
				else if (equationArray[elementCounter] == '&' || equationArray[elementCounter] == '|' || equationArray[elementCounter] == ',')
				{
					// Only the last operator seen decides RelationBetweenElements, so "a&b|c"
					// links all three elements with Alternative.
					logicSignIndex.Add(elementCounter);
					switch (equationArray[elementCounter])
					{
						case '&':
							RelationBetweenElements = RelationType.Conjunction;
							break;
						case '|':
							RelationBetweenElements = RelationType.Alternative;
							break;
						case ',':
							RelationBetweenElements = RelationType.Common;
							break;
					}
					elementCounter++;
					if (lastElementWasNegated)
					{
						//wstaw do listy ostatni element erajest negacja
						elementsCreatedInCurrentAddingStep.Last().IsNegation = true;
					}
					lastElementWasNegated = false;
				}
				else if (equationArray[elementCounter] == '~')
				{
					lastElementWasNegated = true;
					elementCounter++;
				}
				else
				{
					// Every other character, spaces included, becomes its own one-character word,
					// so "ab" gives two words.
					elementsCreatedInCurrentAddingStep.Add(CreateNewWord(equationArray[elementCounter].ToString()));
					elementCounter++;
					if (lastElementWasNegated)
					{
						//wstaw do listy ostatni element erajest negacja
						elementsCreatedInCurrentAddingStep.Last().IsNegation = true;
					}
					lastElementWasNegated = false;
				}
			}
			SetRelationBetweenAllAddedElements(ref elementsCreatedInCurrentAddingStep);
		}

		/// <summary>
		/// Links each neighbouring pair in creation order, and a later pair replaces the earlier
		/// Relation. For a, b and c, the result is a to b, b to c, and c back to b.
		/// </summary>
		private void SetRelationBetweenAllAddedElements(ref List<IEquationComponent> allAddedElements)
		{
			var iterator = 0;
			for (; iterator < allAddedElements.Count() - 1; iterator++)
			{
				SetRelationBetweenGroupElements(allAddedElements[iterator], allAddedElements[iterator + 1], RelationBetweenElements);
			}
		}
		public string RemoveParenthesis()
		{
			// A lone subgroup with no words is redundant nesting, so the call passes down:
			// "((a&b))" reaches the group for "a&b", which returns "(a&b)".
			if (Groups.Count() == 1 && Words.Count() == 0)
			{
				return Groups[0].RemoveParenthesis();
			}
			else if (Groups.Count() == 0 && Words.Count() >= 0)
			{
				return "(" + Description + ")";
			}
			else 
			{
				return Description;
			}
		}
	}
}
