/*
 * Base for one side of a branch: it holds an expression group made through the factory and exposes
 * that group's text as its own Description.
 */
using FormalLanguages.Logic.Wang.Equation.Interfaces;
using FormalLanguages.Factories;
using FormalLanguages.Logic.Wang.EquationComponents.Implementations;
using FormalLanguages.Logic.Wang.EquationComponents.Interfaces;

namespace FormalLanguages.Logic.Wang.Equation.Implementations
{
	public abstract class Equation : IEquation
	{
		private IWangFactory logicFactory;
        private string description;
		private IGroup expression;

		public Equation(IWangFactory _logicFactory)
		{
			this.logicFactory = _logicFactory;
		}

		public virtual string Description
		{
			get
			{
				// Throws NullReferenceException until an expression is set, for example through
				// CreateNewExpression.
				return this.expression.Description;
			}
		}

		public virtual IGroup Expression
		{
			get
			{
				return this.expression;
			}
			set
			{
				this.expression = value;
			}
		}

		public void SetDescription(string _description)
		{
		}

		public void SetExpression(IGroup _group)
		{
			Expression = _group;
		}

		public void CreateNewExpression(string _description)
		{
			var newExpression = logicFactory.CreateNewGroup();
            newExpression.SetDescription(_description);
			// The top-level group of a side is flagged executable here, while groups created
			// during parsing of its text are left as the factory made them.
			newExpression.IsExecutable = true;
            Expression = newExpression;
		}
	}
}
