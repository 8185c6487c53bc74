/*
 * Loads a batiment from XML, runs a Calcul_batiment on it, and writes the input and results back
 * as XML. projet must be set, by readXml or the property, before GV, DR or Run. Each of those
 * builds the calculator that the output properties and writeSortie read. Run_from_XML chains the
 * whole path: read, compute, then write entree.xml and sortie.xml.
 */
using System.IO;
using System.Xml.Linq;
using System.Xml.Serialization;
using DPE.DataClasses;
using DPE.Core;
using DPE.Services;

namespace DPE {
	public class APIFacade {
		/// <summary>
		/// Joined by plain concatenation to each file name used in Run_from_XML, writeSortie and
		/// writeEntree, so it needs its own trailing separator: "out/" gives "out/sortie.xml".
		/// </summary>
		public string Output_path;
		private Calcul_batiment calcul;
		private ServiceSortie_batiment sorties;
		public batiment projet { get; set; }
		/// <summary>
		/// Reads the current calculator, so calcul is null here until GV, DR or Run has been
		/// called.
		/// </summary>
		public Sortie_batiment sortie_projet { get { return calcul.sortie_bat; } }
        public Sortie_batiment sortie_projet_depensier { get { return calcul.sortie_bat_depensier; } }
        public void readXml(string file)
		{
			XmlSerializer serializer  = new XmlSerializer(typeof(batiment));

			using (StreamReader reader = new StreamReader(file))
			{
				this.projet = serializer.Deserialize(reader) as batiment;
				reader.Close();
			}
		}
		/// <summary>
		/// GV, DR and Run each replace calcul with a new Calcul_batiment built from the current
		/// projet.
		/// </summary>
		public double GV ()
            {
                this.calcul = new Calcul_batiment(this.projet);
                return this.calcul.GV();
            }
        public double DR ()
            {
                this.calcul = new Calcul_batiment(this.projet);
                return this.calcul.DR();
        }
        public void Run()
		{
			this.calcul = new Calcul_batiment(this.projet);
			this.calcul.Calcul();
		}

        public void Run_from_XML(string file)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(batiment));
            // Unlike readXml, the file name here is looked up under Output_path.
            using (StreamReader home = new StreamReader(this.Output_path + file))
            {
                this.projet = serializer.Deserialize(home) as batiment;
                home.Close();
            }
            this.calcul = new Calcul_batiment(this.projet);
            this.calcul.Calcul();
            this.writeEntree();
            this.writeSortie();
        }
        public void writeSortie()
        {
            this.sorties = new ServiceSortie_batiment();
            XElement XMLProjet = new XElement("Projet");
            // Both result sets go under one Projet root in sortie.xml.
            XElement XMLSorties = this.sorties.CreeXMLElementAPartirDe(this.calcul.sortie_bat, "Sortie_Batiment");
            XElement SorSorties = this.sorties.CreeXMLElementAPartirDe(this.calcul.sortie_bat_depensier, "Sortie_Batiment_depensier");
            XMLProjet.Add(XMLSorties);
            XMLProjet.Add(SorSorties);
            XMLProjet.Save(this.Output_path + "sortie.xml");
        }


        public void writeEntree()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(batiment));
            using (StreamWriter writer = new StreamWriter(this.Output_path + "entree.xml"))
            {
                serializer.Serialize(writer, this.projet);
            }
        }
    }
}
