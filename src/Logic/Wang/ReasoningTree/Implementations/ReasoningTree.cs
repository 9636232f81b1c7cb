/*
 * Collects the branches of a reasoning run in insertion order, together with a list of
 * AlgorithmResult records.
 */
using FormalLanguages.Logic.Wang.Branches.Interfaces;
using FormalLanguages.Logic.Wang.ReasoningTree.Interfaces;
using FormalLanguages.Logic.Wang.Result;
using System.Collections.Generic;

namespace FormalLanguages.Logic.Wang.ReasoningTree.Implementations
{
	public class ReasoningTree : IReasoningTree
    {
		private List<IBranch> branches = new List<IBranch>();
		private List<AlgorithmResult> result = new List<AlgorithmResult>();

		public List<IBranch> Branches
		{
			get
			{
				return this.branches;
			}
			set
			{
				this.branches = value;
			}
		}

		/// <summary>
		/// Appends without any duplicate check, so the same branch can appear twice.
		/// </summary>
		public void AddNewBranch(IBranch _newBranch)
		{
			this.Branches.Add(_newBranch);
		}

		public List<AlgorithmResult> Result 
		{
			get
			{
				return result;
			}
			set
			{
				result = value;
			}
		}
	}
}
