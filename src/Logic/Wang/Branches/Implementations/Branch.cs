/*
 * Holds one node of a reasoning tree: a left and a right expression shown as "left => right", a
 * truth flag, a numeric index, child branches and an attached result. TreeViewChild turns the node
 * and, through each child's own TreeViewChild, its whole subtree into WPF TreeViewItems.
 */
using FormalLanguages.Logic.Wang.Branches.Interfaces;
using FormalLanguages.Logic.Wang.Equation.Interfaces;
using FormalLanguages.Logic.Wang.Result;
using System.Collections.Generic;
using System.Windows.Controls;

namespace FormalLanguages.Logic.Wang.Branches.Implementations
{
	public class Branch : IBranch
	{
		private bool isTrue;
		private ILeftSide leftEquation;
		private IRightSide rightEquation;
		private double branchIndex;
		private List<IBranch> children = new List<IBranch>();
		private TreeViewItem treeViewChild = new TreeViewItem();
		private AlgorithmResult result;

		public virtual bool IsTrue 
		{
			get
			{
				return this.isTrue;
			}
			set
			{
				this.isTrue = value;
			}
		}
		public ILeftSide LeftEquation
		{
			get
			{
				return this.leftEquation;
			}
			set
			{
				this.leftEquation = value;
			}
		}
		public IRightSide RightEquation
		{
			get
			{
				return this.rightEquation;
			}
			set
			{
				this.rightEquation = value;
			}
		}
		public string FullEquation 
		{
			get
			{
				// Needs both sides set, since each side supplies its Description from its
				// expression; for example, "a&b" and "c" give "a&b => c".
				return this.leftEquation.Description + " => " + this.rightEquation.Description;
			}
		}

		public string FullLeftEquation 
		{
			get
			{
				return this.leftEquation.Description;
			}
		}

		public string FullRightEquation
		{
			get
			{
				return this.rightEquation.Description;
			}
		}

		public double BranchIndex 
		{
			get => this.branchIndex; 
			set => this.branchIndex = value; 
		}

		public List<IBranch> Children 
		{
			get
			{
				return this.children;
			}
			set
			{
				this.children = value;
			}
		}

		/// <summary>
		/// Each read reuses the same TreeViewItem, resets its header, clears its items and re-adds
		/// a freshly built item for every child, so the view matches the current Children and
		/// IsTrue at that moment.
		/// </summary>
		public TreeViewItem TreeViewChild 
		{
			get 
			{
				if (IsTrue)
				{
					this.treeViewChild.Header = FullEquation + " True";
				}
				else
				{
					this.treeViewChild.Header = FullEquation;
				}
				
				this.treeViewChild.Items.Clear();
				this.children.ForEach(x =>
				{
					this.treeViewChild.Items.Add(x.TreeViewChild);
				});
				return this.treeViewChild;
			}
			set
			{
				this.treeViewChild = value;
			}
		}

		public AlgorithmResult Result 
		{ 
			get=> this.result;
			set=> this.result = value;
		}
	}
}
