/*
 * Wraps a List of Installation_froid behind IList, forwarding every member straight to the
 * internal Liste so the collection can be exposed to COM and serialized while behaving like an
 * ordinary list, keeping insertion order and accepting duplicates.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace DPE.DataClasses
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Serializable]
    public class Installation_froid_Collection: IList<Installation_froid>
    {
        /// <summary>
        /// Liste is reachable from any code in the assembly, so such code can change the contents
        /// without going through the virtual members below.
        /// </summary>
        internal List<Installation_froid> Liste;

        public Installation_froid_Collection()
        {
            Liste = new List<Installation_froid>();
        }

        public Installation_froid this[int index]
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

        /// <summary>
        /// Only Add, Count and IndexOf are virtual; a subclass overriding Add does not affect
        /// Insert or the indexer setter, which still write to Liste directly.
        /// </summary>
        public virtual void Add(Installation_froid value)
        {
            Liste.Add(value);
        }

        public virtual int Count
        {
            get { return Liste.Count; }
        }

        public bool IsReadOnly
        {
            get { return ((IList<Installation_froid>)Liste).IsReadOnly; }
        }

        public virtual int IndexOf(Installation_froid value)
        {
            return Liste.IndexOf(value);
        }

        public void Insert(int index, Installation_froid value)
        {
            Liste.Insert(index, value);
        }

        /// <summary>
        /// value is the position to remove; an index outside 0 to Count-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void RemoveAt(int value)
        {
            Liste.RemoveAt(value);
        }

        public bool Contains(Installation_froid value)
        {
            return Liste.Contains(value);
        }

        public void Clear()
        {
            ((IList<Installation_froid>)Liste).Clear();
        }

        public void CopyTo(Installation_froid[] array, int arrayIndex)
        {
            ((IList<Installation_froid>)Liste).CopyTo(array, arrayIndex);
        }

        public bool Remove(Installation_froid item)
        {
            return ((IList<Installation_froid>)Liste).Remove(item);
        }

        public IEnumerator<Installation_froid> GetEnumerator()
        {
            return ((IEnumerable<Installation_froid>)Liste).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<Installation_froid>)Liste).GetEnumerator();
        }
    }
}
