/*
 * The tests call APIFacade.GV and DR on the test house without running the full calculation. GV
 * must be the sum of the six envelope losses plus DR. An apartment taken from the building must
 * use the DR that was entered. A bad envelope value must throw with that field's name.
 */
using System;
using DPE.DataClasses;
using Xunit;

namespace DPE.Tests
{
    public class DeperditionsTests
    {
        [Fact]
        public void GV_somme_les_deperditions_de_l_enveloppe_et_DR()
        {
            APIFacade api = new APIFacade() { projet = Maison.Creer() };

            double DR = api.DR();

            Assert.True(DR > 0);
            // The envelope losses add up to 185, so GV must be 185 + DR.
            Assert.Equal(60 + 40 + 30 + 35 + 5 + 15 + DR, api.GV(), 9);
        }

        [Fact]
        public void Un_appartement_a_partir_de_l_immeuble_prend_le_DR_saisi()
        {
            APIFacade api = new APIFacade() { projet = Maison.Creer() };
            api.projet.type_logement = E_type_logement.appartement_a_partir_immeuble;
            api.projet.ventilation.DR = 42;

            Assert.Equal(42, api.DR());
        }

        [Fact]
        public void Une_hauteur_nulle_ou_une_deperdition_negative_est_refusee()
        {
            APIFacade api = new APIFacade() { projet = Maison.Creer() };
            api.projet.enveloppe.hsp = 0;
            Assert.Equal("hsp", Assert.Throws<ArgumentException>(() => api.GV()).ParamName);

            // hsp is restored first so that only dp_mur can cause the second throw.
            api.projet.enveloppe.hsp = 2.5;
            api.projet.enveloppe.dp_mur = -1;
            Assert.Equal("dp_mur", Assert.Throws<ArgumentException>(() => api.GV()).ParamName);
        }
    }
}
