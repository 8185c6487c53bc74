/*
 * Keeps an ordered list of installation_ECS objects behind IList<installation_ECS>, and each
 * member forwards to one internal List<installation_ECS> that the constructor creates. Unlike the
 * emitter, generator and heating collections, this class is also marked [Serializable]. Index
 * errors, duplicates and removal follow List<T> rules, and the AutoDual attribute exposes the
 * members to COM.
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
	/// Description of Installation_ECS_Collection.
	/// </summary>
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	[Serializable]
	public class Installation_ECS_Collection : IList<installation_ECS>
	{
		
		/// <summary>
		/// Internal field, reachable by other assembly code, which bypasses the virtual Add, Count
		/// and IndexOf.
		/// </summary>
		internal List<installation_ECS> Liste;
		public Installation_ECS_Collection() : base()
		{
			Liste = new List<installation_ECS>();
		}
		
		public installation_ECS this[int index]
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
		public virtual void Add(installation_ECS value)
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
				// The explicit ICollection<T>.IsReadOnly of List<T> is reached through this cast,
				// and it returns false.
				return ((ICollection<installation_ECS>)Liste).IsReadOnly;
			}
		}

		/// <summary>
		/// installation_ECS defines no Equals, so IndexOf, Contains and Remove match by reference.
		/// </summary>
		public virtual int IndexOf(installation_ECS value)
		{
			return Liste.IndexOf(value);
		}
		
		public void Insert(int index, installation_ECS value)
		{
			Liste.Insert(index, value);
		}
		
		public void RemoveAt(int value)
		{
			Liste.RemoveAt(value);
		}

		public bool Contains(installation_ECS value)
		{
			return Liste.Contains(value);
		}
		
		public void Clear()
		{
			Liste.Clear();
		}

		public void CopyTo(installation_ECS[] array, int arrayIndex)
		{
			Liste.CopyTo(array, arrayIndex);
		}
		
		public bool Remove(installation_ECS item)
		{
			return Liste.Remove(item);
		}

		public IEnumerator<installation_ECS> GetEnumerator()
		{
			return Liste.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return Liste.GetEnumerator();
		}
	}
}
