/*
 * Links one expression element to a neighbour and carries the operator type between them; Group
 * creates one for each side of a neighbouring pair.
 */
using FormalLanguages.Logic.Wang.EquationComponents.Interfaces;
using FormalLanguages.Logic.Wang.Relation.Interfaces;

namespace FormalLanguages.Logic.Wang.Relation.Implementations
{
	public class Relation : IRelation
	{
		private RelationType relationType;
		private IEquationComponent relatedObject;

		public RelationType RelationType 
		{
			get
			{
				return this.relationType;
			}
			set
			{
				this.relationType = value;
			}
		}
		public IEquationComponent RelatedObject 
		{
			get
			{
				return this.relatedObject;
			}
			set
			{
				this.relatedObject = value;
			}
		}
	}
}
