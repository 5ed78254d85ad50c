/*
 * Serializable set of multilingual items, kept both in a list that holds their order and in a
 * dictionary keyed by ID, with change tracking over all items.
 */
using System;
using System.Collections.Generic;
using WhizzEdit.Data.Interface;

namespace WhizzEdit.MultiLang
{
	[Serializable]
	internal class MultiLangSet
	{
		public List<MultiLangItem> items;

		public Dictionary<string, MultiLangItem> dict;

		public MultiLangSet()
		{
			items = new List<MultiLangItem>();
			dict = new Dictionary<string, MultiLangItem>();
		}

		public MultiLangItem this[int index]
		{
			get { return items[index]; }
			set { items[index] = value; }
		}

		public MultiLangItem this[string id]
		{
			get { return dict[id]; }
			set { dict[id] = value; }
		}

		public void Insert(TreeNodeText text)
		{
			string id = text.ID;

			// NUL is swapped for a private-use character and the text is split on that character;
			// only the first part becomes the item's text.
			string[] texts = text.Translate.Text.Replace('\0', '\uE000').Split('\uE000');

			MultiLangItem item = new MultiLangItem(id, texts[0]);
			// A duplicate ID makes Add throw before the list is touched, so both collections stay
			// in step.
			dict.Add(id, item);
			items.Add(item);
		}

		public void ResetChanged()
		{
			for (int i = 0; i < items.Count; i++)
				items[i].ResetChanges();
		}

		public bool CheckChanges()
		{
			// Stops at the first item with a changed bit set.
			for (int i = 0; i < items.Count; i++)
				if (items[i].changed != 0)
					return true;
			return false;
		}
	}
}
