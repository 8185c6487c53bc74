/*
 * Holds intermediate values of the calculation for display and inspection: monthly envelope
 * series, climatic series, and scalar airtightness and airflow figures. The constructor allocates
 * every array property with 13 elements, so all series are non-null and zero-filled from the
 * start, while the scalars default to zero. Setters are internal, but array elements can still be
 * changed by any caller holding the reference.
 */
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;

using System.Xml.Serialization;
using System.Diagnostics.Eventing.Reader;


namespace DPE.DataClasses
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class Sortie_debug
    {
        // caracteristiques enveloppe necessaire à l'affichage
        public double[] BV_mensuel { get; internal set; }

        public double[] Bch_hp_mensuel { get; internal set; }

        public double[] F_mensuel { get; internal set; }


        // caractéristiques enveloppe
        public double Hvent { get; internal set; }
        public double Hperm { get; internal set; }
        public double e { get; internal set; }
        public double f { get; internal set; }
        public double n50 { get; internal set; }
        public double Q4Pa { get; internal set; }
        public double Q4Paenv { get; internal set; }
        public double Qvarep_conv { get; internal set; }
        public double Qvasouf_conv { get; internal set; }
        public double SMEA_conv { get; internal set; }

        // variables climatiques

        public double[] Text { get; internal set; }
        public double[] E { get; internal set; }
        public double[] NRef19 { get; internal set; }
        public double[] DH19 { get; internal set; }
        public double[] DH14 { get; internal set; }

        public double[] NRef21 { get; internal set; }
        public double[] DH21 { get; internal set; }

        public double[] Text_clim26 { get; internal set; }
        public double[] Text_clim28 { get; internal set; }

        public double[] E_fr26 { get; internal set; }
        public double[] E_fr28 { get; internal set; }


        public double[] DH26 { get; internal set; }
        public double[] DH28 { get; internal set; }  
        public double[] NRef26 { get; internal set; }
        public double[] NRef28 { get; internal set; }

        public double[] Tefs { get; internal set; }
        /// <summary>
        /// TBase and Cdimref are single values, not series, and the constructor leaves them at
        /// zero.
        /// </summary>
        public double TBase { get; internal set; }

        public double Cdimref { get; internal set; }


        /// <summary>
        /// Any array property added to this class needs its own allocation here; otherwise it stays
        /// null while the others are ready.
        /// </summary>
        public Sortie_debug()
        {
            BV_mensuel = new double[13];
            Bch_hp_mensuel = new double[13];
            F_mensuel = new double[13];
            Text = new double[13];
            E = new double[13];
            NRef19 = new double[13];
            DH19 = new double[13];
            DH14 = new double[13];
            NRef21 = new double[13];
            DH21 = new double[13];
            Text_clim26 = new double[13];
            Text_clim28 = new double[13];
            E_fr26 = new double[13];
            E_fr28 = new double[13];
            DH26 = new double[13];
            DH28 = new double[13];
            NRef26 = new double[13];
            NRef28 = new double[13];
            Tefs = new double[13];
        }
    }
}
