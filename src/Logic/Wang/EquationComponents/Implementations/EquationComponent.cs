/*
 * Holds the state shared by expression elements: a negation flag, the Relation linking the element
 * to a neighbour, and its text.
 */
using FormalLanguages.Logic.Wang.EquationComponents.Interfaces;
using FormalLanguages.Logic.Wang.Relation.Interfaces;

namespace FormalLanguages.Logic.Wang.EquationComponents.Implementations
{
	public abstract class EquationComponent : IEquationComponent
	{
		private bool isNegation = false;
		private IRelation relation;
		private string description;

		protected EquationComponent(){}

		public bool IsNegation
		{
			get
			{
				return this.isNegation;
			}
			set
			{
				this.isNegation = value;
			}
		}

		public virtual IRelation Relation
		{
			get
			{
				return this.relation;
			}
			set
			{
				this.relation = value;
			}
		}

		public string Description 
		{
			get
			{
				return this.description;
			}
			set
			{
				this.description = value;
			}
		}

		/// <summary>
		/// Virtual so that Group can replace plain storage with parsing of the text into words and
		/// subgroups.
		/// </summary>
		public virtual void SetDescription(string _description)
		{
			this.Description = _description;
		}
	}
}
