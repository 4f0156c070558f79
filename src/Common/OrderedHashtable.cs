/*
 * Mirrors each key added through Add or Insert in a private list, so Keys and enumeration follow
 * that order while lookups still go through the base Hashtable.
 */
namespace Telerik.WebServices.Common
{
	using System.Collections;
	using System.Collections.Specialized;

	/// <summary>
	/// A Hashtable whose Keys and enumeration follow the order in which entries were added or
	/// inserted.
	/// </summary>
	public class OrderedHashtable : Hashtable, IOrderedDictionary, IEnumerable
	{
		private ArrayList _keys = new ArrayList();

		public override ICollection Keys
		{
			get { return ArrayList.ReadOnly(_keys); }
		}

		public override void Add(object key, object value)
		{
			// The base table is filled first so a duplicate key throws before the list changes,
			// keeping the two in step; Insert does the same.
			base.Add(key, value);
			_keys.Add(key);
		}

		public void Insert(int index, object key, object value)
		{
			base.Add(key, value);
			_keys.Insert(index, key);
		}

		public void RemoveAt(int index)
		{
			base.Remove(_keys[index]);
			_keys.RemoveAt(index);
		}

		public override IDictionaryEnumerator GetEnumerator()
		{
			ListDictionary entries = new ListDictionary();
			foreach (object key in _keys)
			{
				entries.Add(key, base[key]);
			}
			return entries.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
