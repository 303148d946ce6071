/*
 * Maps application ids to ProductInfo records held in one static dictionary, built once from
 * StringTable lookups, and answers queries about them by id or by name. In each entry, the key
 * string is passed again as the first ProductInfo constructor argument. The lookups by id check
 * ContainsKey before indexing, so an unknown id gives null or an empty string rather than a
 * KeyNotFoundException. The lookup by name instead scans every entry. IsBuiltInKey tests an id
 * against a fixed list of three ids, each of which is also a key in the dictionary.
 */
using System;
using System.Collections.Generic;

namespace App
{
	/// <summary>
	/// The class is static and keeps no state besides the products dictionary, so every method
	/// reads the same set of entries.
	/// </summary>
	static class ProductRegistry
	{
		/// <summary>
		/// The entries are added by the static initializer through Dictionary.Add, so two entries
		/// resolving to the same key string would throw and fail initialization of the whole type.
		/// </summary>
		private static Dictionary<string, ProductInfo> products = new Dictionary<string, ProductInfo>
			{
					{ StringTable.GetString(18540), new ProductInfo(StringTable.GetString(18540),
					StringTable.GetString(18563),
					StringTable.GetString(18588),
					StringTable.GetString(18750),
					true,
					StringTable.GetString(19184)) },
{ StringTable.GetString(19195), new ProductInfo(StringTable.GetString(19195),
					StringTable.GetString(19228),
					StringTable.GetString(19263),
					StringTable.GetString(19425),
					false,
					StringTable.GetString(19184)) },
{ StringTable.GetString(18435), new ProductInfo(StringTable.GetString(18435),
					StringTable.GetString(19859),
					StringTable.GetString(19894),
					StringTable.GetString(20056),
					true,
					StringTable.GetString(19184)) },
{ StringTable.GetString(20490), new ProductInfo(StringTable.GetString(20490),
					StringTable.GetString(20490),
					StringTable.GetString(20503),
					"",
					true,
					"") },
{ StringTable.GetString(20665), new ProductInfo(StringTable.GetString(20665),
					StringTable.GetString(20700),
					StringTable.GetString(20735),
					"",
					true,
					"") },
{ StringTable.GetString(20897), new ProductInfo(StringTable.GetString(20897),
					StringTable.GetString(20930),
					StringTable.GetString(20963),
					"",
					true,
					"") },
{ StringTable.GetString(21125), new ProductInfo(StringTable.GetString(21125),
					StringTable.GetString(21140),
					StringTable.GetString(21157),
					StringTable.GetString(21319),
					true,
					StringTable.GetString(21753)) },
{ StringTable.GetString(21768), new ProductInfo(StringTable.GetString(21768),
					StringTable.GetString(21795),
					StringTable.GetString(21824),
					StringTable.GetString(21986),
					true,
					StringTable.GetString(22420)) },
{ StringTable.GetString(22443), new ProductInfo(StringTable.GetString(22443),
					StringTable.GetString(22480),
					StringTable.GetString(22519),
					StringTable.GetString(22681),
					true,
					StringTable.GetString(22420)) },
{ StringTable.GetString(23115), new ProductInfo(StringTable.GetString(23115),
					StringTable.GetString(23115),
					StringTable.GetString(23134),
					"",
					true,
					"") },
{ StringTable.GetString(23296), new ProductInfo(StringTable.GetString(23296),
					StringTable.GetString(23315),
					StringTable.GetString(23336),
					StringTable.GetString(23498),
					true,
					StringTable.GetString(23932)) },
{ StringTable.GetString(23951), new ProductInfo(StringTable.GetString(23951),
					StringTable.GetString(23976),
					StringTable.GetString(24005),
					StringTable.GetString(24167),
					true,
					"") },
{ StringTable.GetString(24601), new ProductInfo(StringTable.GetString(24601),
					StringTable.GetString(24634),
					StringTable.GetString(24671),
					StringTable.GetString(24833),
					true,
					StringTable.GetString(23932)) },
{ StringTable.GetString(25267), new ProductInfo(StringTable.GetString(25267),
					StringTable.GetString(25290),
					StringTable.GetString(25315),
					StringTable.GetString(25477),
					true,
					StringTable.GetString(25911)) },
{ StringTable.GetString(25930), new ProductInfo(StringTable.GetString(25930),
					StringTable.GetString(25955),
					StringTable.GetString(25982),
					StringTable.GetString(26144),
					true,
					StringTable.GetString(26578)) },
{ StringTable.GetString(26599), new ProductInfo(StringTable.GetString(26599),
					StringTable.GetString(26634),
					StringTable.GetString(26671),
					StringTable.GetString(26833),
					true,
					StringTable.GetString(26578)) },
{ StringTable.GetString(27267), new ProductInfo(StringTable.GetString(27267),
					StringTable.GetString(27296),
					StringTable.GetString(27331),
					StringTable.GetString(27493),
					true,
					StringTable.GetString(27927)) },
{ StringTable.GetString(27944), new ProductInfo(StringTable.GetString(27944),
					StringTable.GetString(27983),
					StringTable.GetString(28028),
					StringTable.GetString(28190),
					false,
					StringTable.GetString(27927)) },
{ StringTable.GetString(18501), new ProductInfo(StringTable.GetString(18501),
					StringTable.GetString(28624),
					StringTable.GetString(28669),
					StringTable.GetString(28831),
					true,
					StringTable.GetString(27927)) },
{ StringTable.GetString(29265), new ProductInfo(StringTable.GetString(29265),
					StringTable.GetString(29298),
					StringTable.GetString(29337),
					StringTable.GetString(29499),
					true,
					StringTable.GetString(29933)) },
{ StringTable.GetString(29958), new ProductInfo(StringTable.GetString(29958),
					StringTable.GetString(29981),
					StringTable.GetString(30006),
					StringTable.GetString(30168),
					true,
					StringTable.GetString(29981)) },
{ StringTable.GetString(18468), new ProductInfo(StringTable.GetString(18468),
					StringTable.GetString(30602),
					StringTable.GetString(30637),
					StringTable.GetString(30799),
					true,
					StringTable.GetString(29981)) },
{ StringTable.GetString(31233), new ProductInfo(StringTable.GetString(31233),
					StringTable.GetString(31256),
					StringTable.GetString(31281),
					StringTable.GetString(31443),
					true,
					StringTable.GetString(31256)) },
{ StringTable.GetString(31877), new ProductInfo(StringTable.GetString(31877),
					StringTable.GetString(31908),
					StringTable.GetString(31941),
					StringTable.GetString(32103),
					true,
					StringTable.GetString(32537)) },
{ StringTable.GetString(32566), new ProductInfo(StringTable.GetString(32566),
					StringTable.GetString(32566),
					StringTable.GetString(32587),
					"",
					false,
					"") },
{ StringTable.GetString(32749), new ProductInfo(StringTable.GetString(32749),
					StringTable.GetString(32766),
					StringTable.GetString(32783),
					"",
					false,
					"") },
{ StringTable.GetString(32945), new ProductInfo(StringTable.GetString(32945),
					StringTable.GetString(32945),
					StringTable.GetString(32962),
					"",
					false,
					"") }
			};

		/// <summary>
		/// Returns the shared dictionary itself rather than a copy, so a caller that adds or
		/// removes entries changes what every other method here sees.
		/// </summary>
		internal static Dictionary<string, ProductInfo> GetProducts()
		{
			return products;
		}

		/// <summary>
		/// An id not in the registry gives null, so callers must check the result; a null appId
		/// makes ContainsKey throw ArgumentNullException.
		/// </summary>
		internal static ProductInfo FindProduct(string
			appId)
		{
			if(products.ContainsKey(appId))
			{
				return products[appId];
			}

			return null;
		}

		/// <summary>
		/// An unknown id gives an empty string, which looks the same as a known product whose
		/// ValidationKey is itself empty.
		/// </summary>
		internal static string GetValidationKey(string appId)
		{
			if(products.ContainsKey(appId))
			{
				return products[appId].ValidationKey;
			}

			return "";
		}

		/// <summary>
		/// Follows the same pattern as GetValidationKey: an unknown id returns an empty string
		/// instead of a name.
		/// </summary>
		internal static string GetProductName(string appId)
		{
			if(products.ContainsKey(appId))
			{
				return products[appId].Name;
			}

			return "";
		}

		/// <summary>
		/// Linear scan in the dictionary's enumeration order using ordinal, case-sensitive string
		/// equality. If several products share a name, the first one enumerated wins, and no match
		/// gives an empty string.
		/// </summary>
		internal static string GetAppIdByName(string name)
		{
			foreach(var e in products.Keys)
			{
				if(products[e].Name == name)
				{
					return products[e].AppId;
				}
			}

			return "";
		}

		internal static string GetLmaId(string appId)
		{
			if(products.ContainsKey(appId))
			{
				var lmaId = products[appId].LmaId;
				// An empty LmaId falls back to the id itself: for a product whose LmaId is "", the
				// call returns appId unchanged. A null LmaId does not equal "" and is returned as
				// null.
				return lmaId == "" ? appId : lmaId;
			}

			// Only an id missing from the registry reaches this line, so an empty result here
			// means the id is unknown.
			return "";
		}

		internal static bool IsBuiltInKey(string appId)
		{
			// The list is rebuilt on each call and matched with default string equality, so the
			// comparison is exact and case-sensitive.
			var allowedQualifiedOraLicAppIdsForRP = new List<string>() { StringTable.GetString(18435), StringTable.GetString(18468), StringTable.GetString(18501) };
			var index = allowedQualifiedOraLicAppIdsForRP.IndexOf(appId);
			// IndexOf gives -1 only when the id is absent, so any position from 0 to 2 counts as
			// built in. A null appId is simply not found and yields false.
			bool vRetVal = index != -1;
			return vRetVal;
		}
	}
}
