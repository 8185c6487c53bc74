/*
 * Turns one Sortie_emetteur result into an Emetteur XML element with one child per value, in the
 * fixed order nom, Rd, Re, Rr, I0, INT. ServiceSortie_installation calls it once for each emitter.
 */
namespace DPE.Services
{
	using System.Xml.Linq;
	
	using DPE.DataClasses;

	/// <summary>
	/// Gère la sortie d'un emetteur de chauffage
	/// </summary>
	internal class ServiceSortie_emetteur
	{
		
		public XElement CreeXMLElementAPartirDe(Sortie_emetteur SortieA)
		{
			var EmetteurX =
				new XElement("Emetteur");
            

			EmetteurX.Add(new XElement("nom",SortieA.nom));
			
			EmetteurX.Add(new XElement("Rd",SortieA.Rd));
          
			
			EmetteurX.Add(new XElement("Re",SortieA.Re)); 
			
			EmetteurX.Add(new XElement("Rr",SortieA.Rr));
            
			
			EmetteurX.Add(new XElement("I0",SortieA.I0));
						
			// The element is named INT but takes its value from the INT1 property.
			EmetteurX.Add(new XElement("INT",SortieA.INT1));

			return (EmetteurX);
		}
	}
}
