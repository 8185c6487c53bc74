/*
 * Holds envelope inputs, namely hsp, the dp_ values, inertia, and a monthly series Sse_mensuel.
 * The series reaches XML only through the Sse string, whose getter and setter convert between
 * space-separated invariant-culture numbers and a 1-based double array.
 */
namespace DPE.DataClasses
{
	using System;

	using System.Linq;
	
	using System.Xml.Linq;
	using DPE.DataClasses;

	using System.Collections.Generic;
	using System.Linq.Expressions;
	
	using System.Text;
	using System.Globalization;

	/// <summary>
	/// Classe décrivant l'enveloppe d'un bâtiment
	/// </summary>
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class enveloppe 
	{
		
		public double hsp {get; set;}
		
		public double dp_mur {get; set;}
		
		public double dp_plafond {get; set;}
		
		public double dp_plancher {get; set;}
		
		public double dp_baies {get; set;}
		
		public double dp_portes {get; set;}
		
		public double dp_PT {get; set;}
		
		public E_Inertie inertie {get; set;}
		
		
		public string Sse 
		{
			get 
			{
				return ConvertDouble1DArrayToString(Sse_mensuel);
			} 
			
			set 
			{
				Sse_mensuel = ConvertStringToDouble1DArray(value);
			}
		}  
		/// <summary>
		/// XmlIgnore keeps the array itself out of XML, so the monthly values are stored only
		/// through Sse.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public double[] Sse_mensuel {get; set;}

		
		protected double[] ConvertStringToDouble1DArray (string anArray)
		{
			var temp = anArray.Split(new[]{' '}, StringSplitOptions.RemoveEmptyEntries);
			// Slot 0 stays zero and values start at index 1, so "1,5 2" gives { 0, 1.5, 2 } and an
			// empty string gives a one-element array; empty entries from repeated spaces are
			// dropped.
			var newResult = new double[temp.Count() + 1];
			int i = 1;
			foreach(var aVal in temp)
			{
				// Commas are turned into dots so decimals written with either separator parse
				// under the invariant culture.
				newResult[i] = Double.Parse(aVal.Trim().Replace(",", "."), NumberFormatInfo.InvariantInfo );
				i+=1;
			}
			return newResult;
		}  
		
		
		protected string ConvertDouble1DArrayToString (double[] anArray)
		{
			StringBuilder aBuilder = new StringBuilder();
			// The loop starts at 1 to skip slot 0, so { 0, 1.5, 2 } becomes "1.5 2", which reads
			// back to the same array.
			for (int i=1; i <= anArray.GetUpperBound(0); i+=1) 
			{
				aBuilder.Append(anArray[i].ToString(NumberFormatInfo.InvariantInfo)+" ");			   
			}
			if (aBuilder.Length > 0)
				aBuilder = aBuilder.Remove(aBuilder.Length-1,1);
			return aBuilder.ToString() ;
		}  
	}
}
