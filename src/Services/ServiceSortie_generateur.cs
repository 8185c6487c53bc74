/*
 * Turns one heating Sortie_generateur result into a Générateur element. The scalar values come
 * first, followed by two child elements, TchFinal and Qpx, each of which samples an array at 12
 * indices. ServiceSortie_installation calls this once for each generator in an installation's
 * output.
 */
namespace DPE.Services
{
	using System.Xml.Linq;

	using DPE.DataClasses;

	/// <summary>
	/// Class gérant la sortie d'un générateur de chauffage
	/// </summary>
	internal class ServiceSortie_generateur
	{
		
		public XElement CreeXMLElementAPartirDe(Sortie_generateur SortieA)
		{
			var GeneratX = 
				new XElement("Générateur");
            
			GeneratX.Add(new XElement("nom",SortieA.nom));
			
			GeneratX.Add(new XElement("Cch",SortieA.Cch));
			
			// The element is named Qaux_ch but takes the Qcirc_ch value.
			GeneratX.Add(new XElement("Qaux_ch",SortieA.Qcirc_ch));
          
			
			GeneratX.Add(new XElement("Ich",SortieA.Ich1));  
			
			GeneratX.Add(new XElement("Rg",SortieA.Rg));
		
			
			GeneratX.Add(new XElement("Rpn",SortieA.Rpn));
			
			GeneratX.Add(new XElement("Rpint",SortieA.Rpint));
			
			GeneratX.Add(new XElement("Qp0",SortieA.Qp0));
			
			GeneratX.Add(new XElement("Pveil",SortieA.Pveil));
		
			
			GeneratX.Add(new XElement("Tfonc100",SortieA.Tfonc100));
            
			
			GeneratX.Add(new XElement("Tfonc30",SortieA.Tfonc30));
            
			
			GeneratX.Add(new XElement("COP",SortieA.COP));
			
			var TchX = 
				new XElement("TchFinal");
			var QpxX =
				new XElement("Qpx");
			
			TchX.Add(new XElement("Ch_0",SortieA.Tchx_final[0]));
			QpxX.Add(new XElement("Ch_0",SortieA.Qpx[0]));
			
			
			// i takes the values 5, 15, ... 95, so together with Ch_0 and Ch_100 each element gets
			// 12 children. Both arrays need at least 101 entries, or the index 100 throws.
			for (var i = 5;i < 96; i+=10)
			{
				TchX.Add(new XElement("Ch_"+i.ToString(),SortieA.Tchx_final[i]));
				QpxX.Add(new XElement("Ch_"+i.ToString(),SortieA.Qpx[i]));
			}
			
			TchX.Add(new XElement("Ch_100",SortieA.Tchx_final[100]));
			QpxX.Add(new XElement("Ch_100",SortieA.Qpx[100]));
			
			GeneratX.Add(TchX);
			GeneratX.Add(QpxX);
			
			return (GeneratX);
		}
	}
}
