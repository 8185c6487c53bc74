/*
 * Mirrors Installation_froid_Collection for photovoltaique items: every IList member forwards to
 * the internal Liste, so ordering, duplicates and index checks follow List behaviour exactly.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;

using System.Xml.Linq;
using System.Xml.Serialization;
using System.Diagnostics.Eventing.Reader;


namespace DPE.DataClasses
{
    /// <summary>
    /// Unlike Installation_froid_Collection, this class carries no Serializable attribute; only the
    /// COM dual interface is generated for it.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]

    public class PV_collection : IList<photovoltaique>
    {
        /* Cette liste permet à l'utilisateur de rajouter des installations solaires photovoltaïques en fonction du formulaire.
         * A partir de la saisie des données, ce formulaire remplit la collection d'installations solaires PV qui sera envoyée dans le DLL 
         */
        internal List<photovoltaique> Liste;

        public PV_collection()
        {
            Liste = new List<photovoltaique>();
        }
        /// <summary>
        /// Reading or writing an index outside 0 to Count-1 throws ArgumentOutOfRangeException from
        /// the underlying List.
        /// </summary>
        public photovoltaique this[int index]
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

        public virtual void Add(photovoltaique value)
        {
            Liste.Add(value);
        }

        public virtual int Count
        {
            get { return Liste.Count; }
        }

        /// <summary>
        /// List reports false here, so callers always see a modifiable collection.
        /// </summary>
        public bool IsReadOnly
        {
            get { return ((IList<photovoltaique>)Liste).IsReadOnly; }
        }

        /// <summary>
        /// Searches with the default equality comparer of photovoltaique and returns -1 when no
        /// element matches; Contains and Remove rely on the same comparison.
        /// </summary>
        public virtual int IndexOf(photovoltaique value)
        {
            return Liste.IndexOf(value);
        }

        public void Insert(int index, photovoltaique value)
        {
            Liste.Insert(index, value);
        }

        public void RemoveAt(int value)
        {
            Liste.RemoveAt(value);
        }

        public bool Contains(photovoltaique value)
        {
            return Liste.Contains(value);
        }

        public void Clear()
        {
            ((IList<photovoltaique>)Liste).Clear();
        }

        public void CopyTo(photovoltaique[] array, int arrayIndex)
        {
            ((IList<photovoltaique>)Liste).CopyTo(array, arrayIndex);
        }

        public bool Remove(photovoltaique item)
        {
            return ((IList<photovoltaique>)Liste).Remove(item);
        }

        /// <summary>
        /// The enumerator comes from Liste, so adding or removing items while iterating makes the
        /// next MoveNext throw InvalidOperationException.
        /// </summary>
        public IEnumerator<photovoltaique> GetEnumerator()
        {
            return ((IEnumerable<photovoltaique>)Liste).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<photovoltaique>)Liste).GetEnumerator();
        }

    }   

}
