/*
 * Keeps an ordered list of generateur objects behind IList<generateur>, and every member forwards
 * to one internal List<generateur> that the constructor creates. Bad indexes, duplicates and
 * removals therefore behave as they do on List<T>: a duplicate is stored twice, and Remove takes
 * out only the first match. AutoDual exposes the class to COM clients.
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
	/// Description de Generateur_collection.
	/// </summary>
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class Generateur_collection : IList<generateur>
	{
		
		/// <summary>
		/// Internal, so code elsewhere in the assembly can work on the list directly, without going
		/// through the virtual members.
		/// </summary>
		internal List<generateur> Liste;
		public Generateur_collection() : base()
		{
			Liste = new List<generateur>();
		}
		
		public generateur this[int index]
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
		public virtual void Add(generateur value)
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
				// The cast reaches List<T>'s explicit IsReadOnly, which is always false here.
				return ((ICollection<generateur>)Liste).IsReadOnly;
			}
		}

		/// <summary>
		/// generateur has no Equals override, so lookups compare references.
		/// </summary>
		public virtual int IndexOf(generateur value)
		{
			return Liste.IndexOf(value);
		}
		
		public void Insert(int index, generateur value)
		{
			Liste.Insert(index, value);
		}
		
		public void RemoveAt(int value)
		{
			Liste.RemoveAt(value);
		}

		public bool Contains(generateur value)
		{
			return Liste.Contains(value);
		}
		
		public void Clear()
		{
			Liste.Clear();
		}

		public void CopyTo(generateur[] array, int arrayIndex)
		{
			Liste.CopyTo(array, arrayIndex);
		}
		
		public bool Remove(generateur item)
		{
			return Liste.Remove(item);
		}

		public IEnumerator<generateur> GetEnumerator()
		{
			return Liste.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return Liste.GetEnumerator();
		}
	}
}
