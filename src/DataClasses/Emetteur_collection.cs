/*
 * Keeps an ordered list of emetteur objects behind the IList<emetteur> interface. Every member
 * passes straight through to one internal List<emetteur> that the constructor creates, so
 * indexing, insertion and removal follow List<T> rules; for example, an index outside the list
 * throws ArgumentOutOfRangeException. The AutoDual attribute also exposes the members to COM
 * clients.
 */
namespace DPE.DataClasses
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Linq.Expressions;
	using System.Xml.Linq;
	using DPE.DataClasses;

	
	/// <summary>
	/// Description of Emetteur_collection.
	/// </summary>
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class Emetteur_collection : IList<emetteur>
	{
		
		/// <summary>
		/// This field is internal, so other code in the assembly can read or replace the list
		/// directly and skip the virtual Add, Count and IndexOf.
		/// </summary>
		internal List<emetteur> Liste;
		public Emetteur_collection() : base()
		{
			Liste = new List<emetteur>();
		}
		
		public emetteur this[int index]
		{
			get
			{
				return Liste[index];
			}
			set
			{
				Liste[index] = value;
			}
		}
		public virtual void Add(emetteur value)
		{
			Liste.Add(value);
		}
		
		public virtual int Count
		{
			get
			{
				return Liste.Count;
			}
		}
		//! \item Retourne l'état de la collection - readonly ou pas (en constante)
		public bool IsReadOnly
		{
			get
			{
				// List<T> implements IsReadOnly explicitly, so the cast is needed to reach it, and
				// for a List<T> it returns false.
				return ((ICollection<emetteur>)Liste).IsReadOnly;
			}
		}

		/// <summary>
		/// emetteur does not override Equals, so IndexOf, Contains and Remove match items by
		/// reference, not by equal property values.
		/// </summary>
		public virtual int IndexOf(emetteur value)
		{
			return Liste.IndexOf(value);
		}
		
		public void Insert(int index, emetteur value)
		{
			Liste.Insert(index, value);
		}
		
		public void RemoveAt(int value)
		{
			Liste.RemoveAt(value);
		}

		public bool Contains(emetteur value)
		{
			return Liste.Contains(value);
		}
		
		public void Clear()
		{
			Liste.Clear();
		}

		public void CopyTo(emetteur[] array, int arrayIndex)
		{
			Liste.CopyTo(array, arrayIndex);
		}
		
		public bool Remove(emetteur item)
		{
			return Liste.Remove(item);
		}

		public IEnumerator<emetteur> GetEnumerator()
		{
			return Liste.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return Liste.GetEnumerator();
		}
	}
}
