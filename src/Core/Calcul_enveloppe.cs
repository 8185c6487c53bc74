/*
 * Sums six envelope loss terms from an enveloppe input into one value, after rejecting any
 * negative term or a non-positive SH.
 */
using System;
using System.Runtime.InteropServices;
using DPE.DataClasses;

namespace DPE.Core
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    internal class Calcul_enveloppe
    {
        private enveloppe entree_enveloppe;
        /// <summary>
        /// Not assigned by any code in this class.
        /// </summary>
        internal Sortie_Enveloppe sortie_enveloppe;

        internal Calcul_enveloppe(enveloppe _entree_enveloppe)
        {
            this.entree_enveloppe = _entree_enveloppe;
        }

        /// <summary>
        /// Checks run in field order, so the first failing term names itself in the exception. SH
        /// is validated but never enters the sum, so terms 10, 5, 8, 12, 2 and 3 give 40 with SH
        /// 100 or 50, while SH 0 throws.
        /// </summary>
        internal double calcul_GV(double SH)
        {
            if (entree_enveloppe.dp_mur < 0)
            {
                throw new ArgumentException("Le paramètre ne peut pas avoir une valeur inférieure à 0", "dp_mur");
            }
            if (entree_enveloppe.dp_plafond < 0)
            {
                throw new ArgumentException("Le paramètre ne peut pas avoir une valeur inférieure à 0", "dp_plafond");
            }
            if (entree_enveloppe.dp_plancher < 0)
            {
                throw new ArgumentException("Le paramètre ne peut pas avoir une valeur inférieure à 0", "dp_plancher");
            }
            if (entree_enveloppe.dp_baies < 0)
            {
                throw new ArgumentException("Le paramètre ne peut pas avoir une valeur inférieure à 0", "dp_baies");
            }
            if (entree_enveloppe.dp_portes < 0)
            {
                throw new ArgumentException("Le paramètre ne peut pas avoir une valeur inférieure à 0", "dp_portes");
            }
            if (entree_enveloppe.dp_PT < 0)
            {
                throw new ArgumentException("Le paramètre ne peut pas avoir une valeur inférieure à 0", "dp_PT");
            }
            if (SH <= 0)
            {
                throw new ArgumentException("Le paramètre ne peut pas avoir une valeur inférieure à 0", "SH");
            }

            return entree_enveloppe.dp_mur + entree_enveloppe.dp_plafond + entree_enveloppe.dp_plancher + entree_enveloppe.dp_baies + entree_enveloppe.dp_portes + entree_enveloppe.dp_PT;
        }

    }
}
