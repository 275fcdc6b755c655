/*
 * Indexes view models by column. Each column gets its own Tree, and a model is added to every
 * column it spans. Search then collects matches from a range of columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Platform;

namespace Events.Domain
{
	public class TreeHolder
	{
		Tree[] Trees;

		private int length;

		public TreeHolder(int locations)
		{
			Trees = new Tree[locations];

			for (int i = 0; i < locations; i++)
			{
				Trees[i] = new Tree();
			}
		}

		public void Reset()
		{
			foreach (var tree in Trees)
			{
				tree.Reset();
			}

			Trees = null;
		}

		public void Add(IEnumerable<ScheduledViewModel> models, Action<Node, int> userHandler = null)
		{
			foreach (var model in models)
			{
				// Nodes are built from the model's rectangle, using the IRectExtension that is
				// resolved for each model.
				var node = new Node(Mvx.Resolve<IRectExtension>().FromModel(model), model);
				if (userHandler != null)
				{
					// The handler receives the running count of nodes added so far, across all Add
					// calls, not the position within this batch.
					userHandler(node, length);
				}

				// A model with X=2 and Width=3 goes into trees 2, 3 and 4.
				for (var i = model.X; i < model.X + model.Width; i++)
				{
					Trees[i].Add(node);
				}

				length++;
			}

			foreach (var tree in Trees)
			{
				// Balanse runs once per tree after the whole batch, not after each insert.
				tree.Balanse();
			}
		}

		public List<Node> Search(int xMin, int xMax, int y, int height)
		{
			var result = new List<Node>();

			xMin = Math.Max(0, xMin);
			// The range is clamped to [0, tree count). A node that spans several columns in the
			// range appears once per column in the result.
			for (var i = xMin; i < xMax && i < Trees.Count(); i++)
			{
				if (i < Trees.Length)
				{
					foreach (var node in Trees[i].Search(y, height))
					{
						result.Add(node);
					}
				}
			}

			return result;
		}
	}
}
