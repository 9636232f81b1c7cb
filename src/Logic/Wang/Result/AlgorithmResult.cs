/*
 * Plain record that ties a branch to boolean flags for removed left conjunctions, removed right
 * alternatives, removed negations, a divided sentence and a true equation; nothing here sets those
 * flags.
 */
using FormalLanguages.Logic.Wang.Branches.Interfaces;

namespace FormalLanguages.Logic.Wang.Result
{
	public class AlgorithmResult
	{
		private IBranch attachedBranch;
		private bool removeLeftConjunctions;
		private bool removeRightAlternative;
		private bool removeNegations;
		private bool dividedSentence;
		private bool equationIsTrue;

		public IBranch AttachedBranch 
		{
			get
			{
				return this.attachedBranch;
			}
			set
			{
				this.attachedBranch = value;
			}
		}
		public bool RemoveLeftConjunctions 
		{ 
			get => this.removeLeftConjunctions; 
			set => this.removeLeftConjunctions = value; 
		}
		public bool RemoveRightAlternative 
		{
			get => this.removeRightAlternative; 
			set => this.removeRightAlternative = value;
		}

		public bool RemoveNegations 
		{
			get => this.removeNegations;
			set => this.removeNegations = value;
		}

		public string EquationDescription 
		{
			get
			{
				// Reads the attached branch's FullEquation at call time, so it needs
				// AttachedBranch and both of its sides set, and it reflects later changes to their
				// text.
				return attachedBranch.FullEquation;
			}
		}
		public bool DividedSentence 
		{
			get => this.dividedSentence;
			set => this.dividedSentence = value;
		}
		public bool EquationIsTrue 
		{
			get => this.equationIsTrue;
			set => this.equationIsTrue = value;
		}
	}
}
