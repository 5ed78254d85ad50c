using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using WhizzEdit.Data;
using WhizzEdit.Data.Interface;
using WhizzEdit.Data.Interface.Collections;
using Xunit;

namespace WhizzEdit.Tests
{
	/// <summary>
	/// The node collections the index tree, the grids and the combo boxes are built on, called
	/// directly over plain folder nodes.
	/// </summary>
	public class CollectionTests
	{
		static TreeNodeEx Folder(string name, params TreeNodeEx[] children)
		{
			TreeNodeEx node = new TreeNodeEx(new NodeFolder(name));
			node.TreeNodes.AddRange(children);
			return node;
		}

		static List<ListChangedEventArgs> Listen(IBindingList list)
		{
			List<ListChangedEventArgs> events = new List<ListChangedEventArgs>();
			list.ListChanged += (sender, e) => events.Add(e);
			return events;
		}

		/// <summary>
		/// A node held in neither the prefix nor the base list is not found.
		/// </summary>
		[Fact]
		public void PrefixedIndexOfMissingNode()
		{
			TreeNodeEx root = Folder("root", Folder("a"));
			PrefixedTreeNodesCollection<ITreeNode> prefixed = new PrefixedTreeNodesCollection<ITreeNode>(root.TreeNodes, new object[] { Folder("none") });
			TreeNodeEx other = Folder("other");

			Assert.Equal(-1, prefixed.IndexOf(other));
			Assert.Equal(-1, ((IList)prefixed).IndexOf(other));
			Assert.Equal(1, prefixed.IndexOf(root.TreeNodes[0].AsTreeNode()));
		}

		/// <summary>
		/// A child list first reached through Contains still passes its changes up.
		/// </summary>
		[Fact]
		public void FlatForwardsChangesOfChildrenReachedByContains()
		{
			TreeNodeEx a1 = Folder("a1");
			TreeNodeEx root = Folder("root", Folder("a", a1));
			FlatTreeNodesCollection flat = new FlatTreeNodesCollection(root.TreeNodes);
			List<ListChangedEventArgs> events = Listen(flat);

			Assert.True(flat.Contains(a1));
			a1.Name = "renamed";

			ListChangedEventArgs e = Assert.Single(events);
			Assert.Equal(ListChangedType.ItemChanged, e.ListChangedType);
			Assert.Equal(1, e.NewIndex);
		}

		/// <summary>
		/// After a reset of the base list, the child lists dropped with it no longer listen to
		/// their nodes.
		/// </summary>
		[Fact]
		public void FlatResetReleasesDroppedChildren()
		{
			TreeNodeEx a = Folder("a", Folder("a1"));
			TreeNodeEx root = Folder("root", a);
			FlatTreeNodesCollection flat = new FlatTreeNodesCollection(root.TreeNodes);
			ListChangedEventHandler handler = (sender, e) => { };
			flat.ListChanged += handler;
			Assert.Equal(2, flat.Count);

			root.TreeNodes.Clear();
			flat.ListChanged -= handler;

			FieldInfo handlers = typeof(TreeNodesCollection).GetField("ListChangedHandlers", BindingFlags.NonPublic | BindingFlags.Instance);
			Assert.Null(handlers.GetValue(a.TreeNodes));
		}

		/// <summary>
		/// Inserting at the end of a filtered view, or into an empty one, appends to the base.
		/// </summary>
		[Fact]
		public void SelectiveInsertAtEnd()
		{
			TreeNodeEx root = Folder("root", Folder("h0"), Folder("v1"));
			SelectiveTreeNodesCollection<TreeNodeEx> view = new SelectiveTreeNodesCollection<TreeNodeEx>(root.TreeNodes, n => n.Label.StartsWith("v"));
			TreeNodeEx v2 = Folder("v2");

			view.Insert(1, v2);
			Assert.Equal(2, view.Count);
			Assert.Same(v2, view[1]);

			TreeNodeEx empty_root = Folder("root", Folder("h0"));
			SelectiveTreeNodesCollection<TreeNodeEx> empty = new SelectiveTreeNodesCollection<TreeNodeEx>(empty_root.TreeNodes, n => n.Label.StartsWith("v"));
			TreeNodeEx v0 = Folder("v0");
			((IList)empty).Insert(0, v0);
			Assert.Same(v0, Assert.Single(empty));
		}

		/// <summary>
		/// Deleting a filtered-out node past the part of the view read so far raises no delete and
		/// keeps the next visible node.
		/// </summary>
		[Fact]
		public void SelectiveDeleteOfHiddenNodePastReadPart()
		{
			TreeNodeEx v3 = Folder("v3");
			TreeNodeEx root = Folder("root", Folder("v0"), Folder("h1"), Folder("h2"), v3);
			SelectiveTreeNodesCollection<TreeNodeEx> view = new SelectiveTreeNodesCollection<TreeNodeEx>(root.TreeNodes, n => n.Label.StartsWith("v"));
			List<ListChangedEventArgs> events = Listen(view);
			Assert.Equal("v0", view[0].Label);

			root.TreeNodes.RemoveAt(2);

			Assert.Empty(events);
			Assert.Same(v3, view[1]);
			Assert.Equal(2, view.Count);
		}
	}
}
