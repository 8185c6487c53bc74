/*
 * Describes one cooling installation as plain settable inputs with no logic: name, year, energy,
 * the Sh_fr area, and a SEER value together with a flag saying whether it is known.
 */
using System;


using DPE.DataClasses;
using System.Linq.Expressions;

using System.Xml.Serialization;

namespace DPE.DataClasses
{
using System;

					

using DPE.DataClasses;

using System.Linq.Expressions;

	/// <summary>
	/// Classe décrivant une installation de froid
	/// </summary>
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	[Serializable]
		public class Installation_froid
		{
			public string nom {get; set;}
			public int annee {get; set;}
			public energie_generateur energie {get; set;}

			
			public double Sh_fr {get; set;}

			public DPE_Oui_Non Is_SEER_connu {get; set;}

		public double SEER  {get; set;}
		}
}
