/*
 * Checks place codes made of an alley number, a level letter and a two-digit rack against the
 * configured sizes and per-product rules, and lists free places.
 * SetAngelAuthorizedLocationsForProduct reads the supplier contact that matches the product family
 * and fills the alley, level and depot fields. The validation and listing methods read those
 * fields, so the product rules apply only after such a load. On failure a validation stores a
 * French message in PlaceErrorAngel17, which ShowError displays. The depot-to-alley lists come
 * from EMPLACEMENTS config keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TelneRo;
using static TelneRo.Tools;

namespace IxroZa
{
	public class AngelPlacementValidator
	{
		/// <summary>
		/// Set through UpdateErrorMessageAngel. It holds the message of the last failed check and
		/// is cleared at the start of most checks.
		/// </summary>
		public string PlaceErrorAngel17 = "";

		/// <summary>
		/// Scans alleys, then racks, then levels, and collects the place codes that are not in
		/// GSM's occupied list. Passing prod reloads that product's alley and level filters first;
		/// without it, whatever filters an earlier load left in the fields still apply. Depot rules
		/// are not used here.
		/// </summary>
		public List<string> GetEmptyLocationsAngel(LibGSM GSM, int maxListLength = 0, CProduct prod = null) // si maxListLength = 0 alors on récupère tous les emplacements possibles
		{
			bool infini = maxListLength == 0;
			int nbAlleys = CConfig.Placements_nbAlleys;
			List<int> nbLevelsPerAlley = CConfig.GetIntListFromConfig("EMPLACEMENTS", "MAXLEVELSPERALLEY");
			List<int> nbRacksPerAlley = CConfig.GetIntListFromConfig("EMPLACEMENTS", "MAXRACKSPERALLEY");
			List<string> list_occupied = GSM.GetOccupiedPlaces();

			if (prod != null) SetAngelAuthorizedLocationsForProduct(GSM, prod);

			List<string> res = new List<string>();

			int count = 0;
			for (int a = 0; a < CConfig.Placements_nbAlleys; ++a)
			{
				// The alley filter holds numbers as strings, so a + 1 is compared as text: index 0
				// must match "1".
				if (IsValidList(m_AngelAuthorizedAlleysForProduct) && !m_AngelAuthorizedAlleysForProduct.Contains((a + 1).ToString()))
					continue;

				for (int r = 0; r < nbRacksPerAlley[a]; ++r)
				{
					for (int l = 0; l < nbLevelsPerAlley[a]; ++l)
					{
						// GetLetterA0 turns the zero-based level index into the letter form that
						// FillAngelPlaceAuthorizationList stores.
						if (IsValidList(m_AngelAuthorizedLevelsForProduct) && !m_AngelAuthorizedLevelsForProduct.Contains(GetLetterA0(l)))
							continue;

						CLocation loc = new CLocation(a + 1, r + 1, l);
						// The occupied test compares formatted codes, so it depends on
						// GetOccupiedPlaces using the same format as
						// CMapping.GetStringFromLocation17.
						var place = CMapping.GetStringFromLocation17(loc);

						if (!list_occupied.Contains(place))
						{
							res.Add(place);
							count++;
							// The test is "count >= maxListLength", so with a limit the list holds
							// exactly the number asked, e.g. 5 places for maxListLength = 5.
							if (!infini && count >= maxListLength)
							{
								break;
							}
						}
					}
					// The limit test is repeated after each inner loop because break only leaves
					// the innermost loop.
					if (!infini && count >= maxListLength)
					{
						break;
					}
				}
				if (!infini && count >= maxListLength)
				{
					break;
				}
			}
			return res;
		}

		public void ShowError()
        {
			MessageBox.Show(PlaceErrorAngel17);
		}

		private void UpdateErrorMessageAngel(string place = "", string error = "")
        {
			// An empty error clears the message. Otherwise the place is named in the header line,
			// and some callers pass an empty place.
			if (!IsValidString(error))
            {
				PlaceErrorAngel17 = "";
            }
            else
            {
				var msg = "Erreur sur l'emplacement saisi " + place + " :\r\n";
				msg += error;
				PlaceErrorAngel17 = msg;
            }
        }

		/// <summary>
		/// Rejects a null product, then asks CImportCartsAngel whether this place can take another
		/// pallet of the product's family. It then loads the product's rules and runs the format
		/// and rule checks. Because the load happens just before the check, the stored family
		/// equals prod.Famille whenever a supplier contact exists.
		/// </summary>
		public bool IsValidPlaceAngel17(LibGSM GSM, CProduct prod, string place)
		{
			UpdateErrorMessageAngel("", "");

			if (prod == null)
            {
				UpdateErrorMessageAngel("", "Impossible de récupérer le produit");
				return false;
            }

			var acceptsPallets = CImportCartsAngel.DestinationAcceptsNewPallet(GSM, prod.Famille, place);
			if (!acceptsPallets)
			{
				UpdateErrorMessageAngel(place, "Emplacement occupé");
				return false;
			}

			SetAngelAuthorizedLocationsForProduct(GSM, prod);

			return IsValidPlaceAngel17(place, prod);
		}

		/// <summary>
		/// Opens the GSM connection only if it was closed and closes it again, so the caller's
		/// connection state is kept. A null lookup result ends in the missing-product error of the
		/// next overload.
		/// </summary>
		public bool IsValidPlaceAngel17(LibGSM GSM, string reference, string place)
		{
			UpdateErrorMessageAngel("", "");
			var isOpen = GSM.IsOpen();
			if (!isOpen) GSM.Open(null);
			CProduct tmp_prod = GSM.GetProductByReference(reference);
			if (!isOpen) GSM.Close();
			return IsValidPlaceAngel17(GSM, tmp_prod, place);
		}

		public bool IsValidPlaceAngel17(string place, CProduct prod = null)
		{
			// Places listed in Placements_VracLocations are accepted before any other check, even
			// before the error message is cleared.
			if (CConfig.Placements_VracLocations.Contains(place)) return true;
			UpdateErrorMessageAngel("", "");
			if (!IsValidString(place))
			{
				UpdateErrorMessageAngel(place, "Pas d'emplacement saisi");
				return false;
			}

			if (IsValidList(CConfig.Placements_Unauthorized) && CConfig.Placements_Unauthorized.Contains(place))
			{
				UpdateErrorMessageAngel(place, "Emplacement interdit");
				return false;
			}

			int nbAlleys = CConfig.Placements_nbAlleys;
			List<int> nbLevelsPerAlley = CConfig.GetIntListFromConfig("EMPLACEMENTS", "MAXLEVELSPERALLEY");
			List<int> nbRacksPerAlley = CConfig.GetIntListFromConfig("EMPLACEMENTS", "MAXRACKSPERALLEY");

			var sAlley = "";
			var sLevel = "";
			var sRack = "";

			// The pieces are read as alley, level and rack in that order, and any count other than
			// three is rejected.
			var list_place_pieces = Tools.CutIntStringFromString(place);
			if (!IsValidList(list_place_pieces))
			{
				UpdateErrorMessageAngel(place, "Pas d'emplacement saisi");
				return false;
			}
			else
			{
				if (list_place_pieces.Count != 3)
				{
					UpdateErrorMessageAngel(place, "L'emplacement ne respecte pas le format ALLEE NIVEAU RACK");
					return false;
				}
			}

			sAlley = list_place_pieces[0];
			if (!IsNum(sAlley))
			{
				UpdateErrorMessageAngel(place, "L'allée doit être un chiffre (saisi " + sAlley + ")");
				return false;
			}

			var iAlley = ConvToInt(sAlley);
			// Alleys are numbered from 1. This range check keeps iAlley - 1, used below to index
			// the per-alley lists, within the first nbAlleys entries.
			if (iAlley < 1 || iAlley > nbAlleys)
			{
				UpdateErrorMessageAngel(place, "L'allée doit être entre 1 et " + nbAlleys.ToString() + "(saisi " + sAlley + ")");
				return false;
			}

			sLevel = list_place_pieces[1];
			if (sLevel.Length > 1)
			{
				UpdateErrorMessageAngel(place, "Le niveau ne doit comporter qu'un seul caractère (saisi " + sLevel + ")");
				return false;
			}
			if (Tools.IsNum(sLevel))
			{
				UpdateErrorMessageAngel(place, "Le niveau ne doit être une lettre (saisi " + sLevel + ")");
				return false;
			}

			// The letter index plus one is compared with the alley's level count, which matches
			// the message's range A to GetLetterA0(count - 1).
			int iLevel = Tools.GetNumFromTextAZ(sLevel) + 1; // récupère l'index de la lettre
			if (iLevel > nbLevelsPerAlley[iAlley - 1])
			{
				UpdateErrorMessageAngel(place, "Le niveau pour cette allée doit être entre A et " + Tools.GetLetterA0(nbLevelsPerAlley[iAlley - 1] - 1) + " (saisi " + sLevel + ")");
				return false;
			}

			// Product rules apply only when a supplier lookup set the stored family and it matches
			// this product. The family is cleared afterwards, so the rules serve one validation
			// per load.
			if (IsValidString(m_AngelActualProductFamilly) && prod != null)
            {
				if (m_AngelActualProductFamilly == prod.Famille)
				{
					if (IsValidList(m_AngelAuthorizedDepotsForProduct))
					{
						// Passes when the typed alley appears in the alley list of at least one
						// depot named for the product; if no such depot is configured, the place
						// is rejected.
						var depotMatch = m_AngelAlleysPerDepot.Where(kvp => m_AngelAuthorizedDepotsForProduct.ContainsIgnoreCase(kvp.Key)) // Filtrer la paire clé-valeur où la clé est présente dans la liste compare en ignorant la case
										.Any(kvp => kvp.Value.Contains(sAlley)); // Faire un any de la liste pour savoir si l'allée a été trouvée dans ces depots
						if (!depotMatch)
						{
							UpdateErrorMessageAngel(place, "Allée dans un dépôt non autorisé pour ce produit\r\nDépôts autorisés : " + String.Join(";", m_AngelAuthorizedDepotsForProduct));
							return false;
						}
					}

					if (IsValidList(m_AngelAuthorizedAlleysForProduct))
					{
						if (!(m_AngelAuthorizedAlleysForProduct.Contains(sAlley)))
						{
							UpdateErrorMessageAngel(place, "Allée non autorisée pour ce produit\r\nAllées autorisés : " + String.Join(";", m_AngelAuthorizedAlleysForProduct));
							return false;
						}
					}

					if (IsValidList(m_AngelAuthorizedLevelsForProduct))
					{
						if (!(m_AngelAuthorizedLevelsForProduct.Contains(sLevel)))
						{
							UpdateErrorMessageAngel(place, "Niveau non autorisée pour ce produit\r\nNiveaux autorisés : " + String.Join(";", m_AngelAuthorizedLevelsForProduct));
							return false;
						}
					}
				}

				m_AngelActualProductFamilly = null;
			}

			sRack = list_place_pieces[2];
			if (!IsNum(sRack))
			{
				UpdateErrorMessageAngel(place, "Le rack doit être un chiffre (saisi " + sRack + ")");
				return false;
			}

			// Racks need at least two digits. For example, "5" is rejected with a hint to type
			// "05", while "05" goes on to the range check.
			if (sRack.Length < 2)
			{
				UpdateErrorMessageAngel(place, "Si le rack est entre 1 et 9, il faut mettre un 0 devant (saisi " + sRack + " => 0" + sRack + ")");
				return false;
			}

			var iRack = ConvToInt(sRack);
			if (iRack < 1 || iRack > nbRacksPerAlley[iAlley - 1])
			{
				UpdateErrorMessageAngel(place, "Le rack pour cette allée doit être entre 1 et " + nbRacksPerAlley[iAlley - 1].ToString() + " (saisi " + sRack + ")");
				return false;
			}

			return true;
		}
		private Dictionary<string, int> m_AngelMaxLevelForRefererences;

		/// <summary>
		/// Each check first requires IsValidList, so a list that IsValidList rejects imposes no
		/// restriction.
		/// </summary>
		private List<string> m_AngelAuthorizedAlleysForProduct;
		private List<string> m_AngelAuthorizedLevelsForProduct;
		private List<string> m_AngelAuthorizedDepotsForProduct;
		/// <summary>
		/// Null when no supplier contact was found, or after one validation has used it.
		/// </summary>
		private string m_AngelActualProductFamilly;
		private Dictionary<string, List<string>> m_AngelAlleysPerDepot;

		/// <summary>
		/// Reads the t_fournisseurs contact whose company equals the product family: Tel1 holds the
		/// allowed alleys, Tel2 the allowed levels and Mail the depots separated by ';'. Without a
		/// contact the lists stay empty and the family stays null. The connection is opened only if
		/// it was closed.
		/// </summary>
		private void SetAngelAuthorizedLocationsForProduct(LibGSM GSM, CProduct prod)
		{
			m_AngelAuthorizedAlleysForProduct = new List<string>();
			m_AngelAuthorizedLevelsForProduct = new List<string>();
			m_AngelActualProductFamilly = null;

			var isOpen = GSM.IsOpen();
			if (!isOpen) GSM.Open(null);
			CContactGSM fournisseur = GSM.GetContactByTableAndSociete("t_fournisseurs", prod.Famille);
			if (!isOpen) GSM.Close();

			if (fournisseur == null) return;

			m_AngelActualProductFamilly = prod.Famille;

			var allowedAlleys = fournisseur.Tel1;
			var allowedLevels = fournisseur.Tel2;
			m_AngelAuthorizedDepotsForProduct = new List<string>();
			if (IsValidString(fournisseur.Mail)) m_AngelAuthorizedDepotsForProduct = fournisseur.Mail.Split(';').ToList();

			FillAngelAlleysPerDepot();

			FillAngelPlaceAuthorizationList(m_AngelAuthorizedAlleysForProduct, allowedAlleys, false);
			FillAngelPlaceAuthorizationList(m_AngelAuthorizedLevelsForProduct, allowedLevels, true);
		}

		/// <summary>
		/// Appends the entries of a ';'-separated spec, each a single value or an inclusive range.
		/// "1-3;7" gives 1, 2, 3, 7, and with fromLetters "A-C" gives letters through
		/// GetNumFromTextAZ and GetLetterA0. Ranges with more than one dash or with a start above
		/// the end are skipped.
		/// </summary>
		private void FillAngelPlaceAuthorizationList(List<string> myList, string authorized, bool fromLetters)
		{
			if (!IsValidString(authorized)) return;
			var tmp = authorized.Split(';');
			foreach (string piece in tmp)
			{
				if (piece.Contains("-"))
				{
					var subtmp = piece.Split('-');
					if (subtmp.Length > 2)
					{
						continue;
					}
					int num_first = Tools.ConvToInt(subtmp[0]);
					if (fromLetters) num_first = Tools.GetNumFromTextAZ(subtmp[0]); // récupère l'index de la lettre
					int num_last = Tools.ConvToInt(subtmp[1]);
					if (fromLetters) num_last = Tools.GetNumFromTextAZ(subtmp[1]); // récupère l'index de la lettre
					if (num_first > num_last)
					{
						continue;
					}
					for (int i = num_first; i <= num_last; ++i)
					{
						string el = i.ToString();
						if ((fromLetters)) el = Tools.GetLetterA0(i);
						myList.Add(el);
					}
				}
				else myList.Add(piece);
			}
		}

		/// <summary>
		/// Maps each configured depot to the alley list from the first EMPLACEMENTS key containing
		/// "DEPOT_" and the depot name; a depot with an empty expanded list is skipped.
		/// </summary>
		private void FillAngelAlleysPerDepot()
		{
			m_AngelAlleysPerDepot = new Dictionary<string, List<string>>();
			var depots = CConfig.GetListFromConfig("EMPLACEMENTS", "DEPOTS");
			if (!IsValidList(depots)) return;
			var keyMatchesIfContains = "DEPOT_";
			var searchedParams = CConfig.GetParamsLike("EMPLACEMENTS", keyMatchesIfContains);
			if (!IsValidList(searchedParams)) return;
			foreach (var depot in depots)
            {
				var param = searchedParams.FirstOrDefault(x => x.GetKey().ContainsIgnoreCase(depot));
				if (param == null) continue;
				var valeur = param.GetValue();
				if (!IsValidString(valeur)) continue;

				var allowedAlleys = new List<string>();
				// Depot values use the same range syntax; for example, "1-4" gives alleys 1 to 4.
				FillAngelPlaceAuthorizationList(allowedAlleys, valeur, false);
				if (!IsValidList(allowedAlleys)) continue;
				// A name listed twice in DEPOTS makes Dictionary.Add throw on the repeated key.
				m_AngelAlleysPerDepot.Add(depot, allowedAlleys);
			}
		}
	}
}
