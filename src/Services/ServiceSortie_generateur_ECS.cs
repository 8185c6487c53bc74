/*
 * Turns one Sortie_generateur into the ECS form of a Générateur element, with nom, Cecs, Rg_ecs,
 * I_ecs, Rpn, Rpint, Qp0, Pveil and COP_ECS and no sampled arrays. The root name is the same as
 * the heating form, and ServiceSortie_installation_ECS calls this one once for each generator.
 */
namespace DPE.Services
{
	using System.Xml.Linq;

	using DPE.DataClasses;

	/// <summary>
	/// Class gérant la sortie d'un générateur d'ECS
	/// </summary>
	internal class ServiceSortie_generateur_ECS
	{
		
		public XElement CreeXMLElementAPartirDe(Sortie_generateur SortieA)
		{
			var GeneratX = 
				new XElement("Générateur");
            
			GeneratX.Add(new XElement("nom",SortieA.nom));
			
			GeneratX.Add(new XElement("Cecs",SortieA.Cecs));
			
			// Rg_ecs and I_ecs take the Rgecs and Iecs1 properties.
			GeneratX.Add(new XElement("Rg_ecs",SortieA.Rgecs)); 
          
			
			GeneratX.Add(new XElement("I_ecs",SortieA.Iecs1));  
			
			GeneratX.Add(new XElement("Rpn",SortieA.Rpn));
		
			
			GeneratX.Add(new XElement("Rpint",SortieA.Rpint));
			
			GeneratX.Add(new XElement("Qp0",SortieA.Qp0));
			
			GeneratX.Add(new XElement("Pveil",SortieA.Pveil));
		
			
			GeneratX.Add(new XElement("COP_ECS",SortieA.COP_ECS));

			return (GeneratX);
		}
	}
}
