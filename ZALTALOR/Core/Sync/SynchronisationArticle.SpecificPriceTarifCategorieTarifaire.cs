/*
 * Builds the per-customer-group specific prices that one article gets from the price categories
 * linked to local groups, and appends them to the lists carried by the incoming SpecificPriceList.
 * For each group with a category id above zero whose group exists in the shop, the article's
 * F_ARTCLIENT row for that category picks the branch. The branches are a percentage discount,
 * tiered quantity discounts, tiered net prices, a plain category price, or, when no row exists, a
 * fixed price from GetHTPrice. Entries collect in prixSpecifiqueGroupes, and RemiseMode decides
 * whether a matching key is appended, overwritten, summed or combined in cascade. The returned
 * object wraps the same list instances, so the caller's lists change too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ZALTALOR.Core.Parametres;
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Model.Sage;

namespace ZALTALOR.Core.Sync
{
	public partial class SynchronisationArticle
	{
		/// <summary>
		/// mode chooses how a new reduction merges with an entry already held for the same key;
		/// inter is the start time used only for the optional timing log.
		/// </summary>
		private SpecificPriceList SpecificPriceTarifCategorieTarifaire(
			SpecificPriceList specificPriceList,
			F_ARTICLE F_ARTICLE,
			Article Article,
			CompositionArticle CompositionArticle,
			PsProduct Product,
			PsTax PsTax,
			RemiseMode mode,
			DateTime inter)
		{
			PsGroupRepository PsGroupRepository = new PsGroupRepository();

			// Becomes the FromQuantity of the next entry; it is reset to 1 per unit-price entry
			// and moved past each quantity tier's upper bound.
			long quantitytemp = 1;
			decimal htprice;
			decimal reduction;
			int counter = 0;
			// Holds the HT net price of the previously emitted tier, used only in the tiered
			// net-price loop.
			decimal previousreductionht = 0;

			group_key PsSpecificPriceGroupKey = new group_key(0, 0, 0, 0, 0);
			// These locals alias the incoming lists, so every Add below also changes the caller's
			// SpecificPriceList.
			List<int> rateExceptionClients = specificPriceList.rateExceptionClients;
			List<int> netPriceDiscountClients = specificPriceList.netPriceDiscountClients;
			List<int> rateFamilleClients = specificPriceList.rateFamilleClients;
			List<int> rateCategoryArticle = specificPriceList.rateCategoryArticle;
			List<int> rateClientArticle = specificPriceList.rateClientArticle;
			List<int> netPriceCategory = specificPriceList.netPriceCategory;
			List<int> offDiscountClients = specificPriceList.offDiscountClients;
			List<int> offDiscountCategoryArticle = specificPriceList.offDiscountCategoryArticle;
			List<int> offDiscountCategoryFamille = specificPriceList.offDiscountCategoryFamille;
			List<client_key> prixSpecifiqueClients = specificPriceList.prixSpecifiqueClients;
			List<group_key> prixSpecifiqueGroupes = specificPriceList.prixSpecifiqueGroupes;
			// Range price rows are read only when the article has a nonzero first range; otherwise
			// GetUnitPrices receives null.
			List<F_TARIFGAM> tarifsGamme = F_ARTICLE.AR_Gamme1 == null || F_ARTICLE.AR_Gamme1 == 0 ? null : F_TARIFGAM.ListReference(F_ARTICLE.AR_Ref);
			// Combinations read by id are cached for the whole call, so a combination shared by
			// several groups is read once.
			Dictionary<uint, PsProductAttribute> combinaisonsCache = new Dictionary<uint, PsProductAttribute>();

			foreach (ZALTALOR.Model.Local.Group PsGroup in ZALTALOR.Model.Local.Group.List())
			{
				// Groups without a positive category id, or whose group id is not found by
				// ExistGroup, get no entry.
				if (PsGroup.Grp_CatTarifId.HasValue && (PsGroup.Grp_CatTarifId.Value > 0 && PsGroupRepository.ExistGroup(PsGroup.Grp_Pre_Id)))
				{
					// A null row sends the group to the fallback branch at the end, which prices
					// only the base product.
					F_ARTCLIENT F_ARTCLIENT = F_ARTCLIENT.ReadReferenceCategorie(F_ARTICLE.AR_Ref, PsGroup.Grp_CatTarifId.Value);

					if (F_ARTCLIENT != null)
					{
						// Set price based on catalog price
						quantitytemp = 1;
						previousreductionht = 0;
						PsSpecificPriceGroupKey = new group_key(0, PsGroup.Grp_Pre_Id, PsGroup.Grp_CatTarifId, quantitytemp, Product.Price);
						htprice = GetHTPrice(F_ARTICLE, F_ARTCLIENT, PsTax, Product);

						// The category code is "a" plus the id in two digits, e.g. category 3
						// gives "a03"; the flag tells GetUnitPrices whether the category price
						// includes tax.
						List<SpecificUnitPrices> specificUnitPricesList = GetUnitPrices(F_ARTICLE, Article, CompositionArticle, "a" + Convert.ToInt16(PsGroup.Grp_CatTarifId).ToString("00"), htprice, F_ARTCLIENT.AC_PrixTTC == (short)TarifTTC.TTC ? true : false, PsTax, Product.ecotaxe_htsage, tarifsGamme);
						// With no unit prices and a zero HT price, a single entry built from zeros
						// and one is added so the loop below still runs once.
						if (specificUnitPricesList.Count == 0 && htprice == 0)
						{
							specificUnitPricesList.Add(new SpecificUnitPrices(0, 0, 1));
						}

						// Tiers are ordered by ascending upper bound so FromQuantity only grows;
						// the list stays null when a discount rate is set, because only the
						// no-discount branch reads it.
						List<F_TARIFQTE> conditionQuantitatives = F_ARTCLIENT.AC_Remise > 0 ? null : F_TARIFQTE.ListReferenceCategorie(F_ARTICLE.AR_Ref, "a" + Convert.ToInt16(PsGroup.Grp_CatTarifId).ToString("00")).OrderBy(result => result.TQ_BorneSup).ToList();

						// Check if we need a custom price
						foreach (SpecificUnitPrices specificUnitPricesItem in specificUnitPricesList)
						{
							quantitytemp = 1;
							previousreductionht = 0;
							// finalprice is the reference price stored in the key: the product
							// price for the base product, or the product price plus the
							// combination's price impact; if the combination cannot be read it
							// keeps the unit price.
							decimal finalprice = specificUnitPricesItem.Price;

							if (specificUnitPricesItem.Pre_id == 0)
							{
								finalprice = Product.Price;
							}
							else
							{
								if (!combinaisonsCache.TryGetValue((uint)specificUnitPricesItem.Pre_id, out PsProductAttribute cached))
								{
									cached = new PsProductAttributeRepository().ReadProductAttribute((uint)specificUnitPricesItem.Pre_id);
									combinaisonsCache[(uint)specificUnitPricesItem.Pre_id] = cached;
								}

								if (cached != null)
								{
									finalprice = Product.Price + cached.Price;
								}
							}


							// A positive category discount rate takes precedence over any quantity
							// tiers.
							if (F_ARTCLIENT.AC_Remise > 0)
							{
								// cas remise

								PsSpecificPriceGroupKey = new group_key(
									specificUnitPricesItem.Pre_id,
									PsGroup.Grp_Pre_Id,
									PsGroup.Grp_CatTarifId,
									quantitytemp,
									finalprice);
								// AC_Remise is a percent, so 15 becomes 0.15; the type is always
								// "percentage" here because this branch requires a rate above
								// zero.
								PsSpecificPriceGroupKey.PsSpecificPrice = new PsSpecificPrice
								{
									IdProduct = Product.IdProduct,
									IDCurrency = 0,
									IDCountry = 0,
									IDGroup = (ushort)PsGroup.Grp_Pre_Id,
									Price = specificUnitPricesItem.Price,
									ReductionType = F_ARTCLIENT.AC_Remise.Value > 0 ? "percentage" : "amount",
									Reduction = F_ARTCLIENT.AC_Remise.Value / 100 <= 0 ? 0 : F_ARTCLIENT.AC_Remise.Value / 100,
									FromQuantity = (ushort)quantitytemp,
									IDShop = Global.CurrentShop.IdShop,
									IDShopGroup = Global.CurrentShop.IdShopGroup,
									IDCart = 0,
									IDCustomer = 0,
									IDProductAttribute = Convert.ToUInt32(specificUnitPricesItem.Pre_id),
									IDSpecificPriceRule = 0
								};
								PsSpecificPriceGroupKey.remise_articlecategorie = PsSpecificPriceGroupKey.PsSpecificPrice.Reduction;
								// In RemiseArticle mode the entry is appended without looking for
								// an existing key.
								if (mode == RemiseMode.RemiseArticle)
								{
									prixSpecifiqueGroupes.Add(PsSpecificPriceGroupKey);
								}
								else if (mode == RemiseMode.RemiseCumulee
									|| mode == RemiseMode.RemiseEnCascade
									|| mode == RemiseMode.RemiseCumuleeCatFamille
									|| mode == RemiseMode.RemiseEnCascadeCatFamille)
								{
									if (!Contains(prixSpecifiqueGroupes, PsSpecificPriceGroupKey))
									{
										prixSpecifiqueGroupes.Add(PsSpecificPriceGroupKey);
									}
									else if (mode == RemiseMode.RemiseCumulee || mode == RemiseMode.RemiseCumuleeCatFamille)
									{
											// Cumulative modes add the rates: an existing 0.10
											// plus a new 0.15 gives 0.25.
											Read(prixSpecifiqueGroupes, PsSpecificPriceGroupKey)
													.PsSpecificPrice.Reduction +=
												F_ARTCLIENT.AC_Remise.Value / 100;
									}
									else if (mode == RemiseMode.RemiseEnCascade || mode == RemiseMode.RemiseEnCascadeCatFamille)
									{
										// Cascade modes apply the new rate to the price left after
										// the existing one.
										group_key psSpecificPriceGroupKey =
											Read(prixSpecifiqueGroupes, PsSpecificPriceGroupKey);
										if (psSpecificPriceGroupKey.PsSpecificPrice.Price != 0)
										{
											// Price cancels out, giving 1 - (1 - r1) * (1 - r2):
											// 0.10 then 0.15 gives 1 - 0.90 * 0.85 = 0.235; the
											// zero-price branch below computes the same rate
											// without dividing by zero.
											psSpecificPriceGroupKey.PsSpecificPrice.Reduction =
												(100 - psSpecificPriceGroupKey.PsSpecificPrice.Price *
													(1 -
													psSpecificPriceGroupKey.PsSpecificPrice
														.Reduction) *
													(1 -
													F_ARTCLIENT.AC_Remise.Value /
													100) * 100 /
												psSpecificPriceGroupKey.PsSpecificPrice.Price) /
												100;
										}
										else
										{
											psSpecificPriceGroupKey.PsSpecificPrice.Reduction =
												(100 -
												(1 -
												psSpecificPriceGroupKey.PsSpecificPrice
													.Reduction) *
												(1 -
												F_ARTCLIENT.AC_Remise.Value /
												100) * 100) /
												100;
										}
									}
								}

								// The category is recorded once for each unit-price entry handled
								// by this branch.
								rateCategoryArticle.Add(PsGroup.Grp_CatTarifId.Value);
							}
							else
							{
								// cas prix net
								List<F_TARIFQTE> conditionquantitatives = new List<F_TARIFQTE>(conditionQuantitatives);
								// Tiered discount case: at least one tier has a positive first
								// discount.
								if (conditionquantitatives.Any(result => result.TQ_Remise01REM_Valeur.Value > 0))
								{
									counter = 0;
									for (int i = 0; i < conditionquantitatives.Count; i++)
									{
										F_TARIFQTE F_TARIFQTE = conditionquantitatives[i];
										bool cumul = F_TARIFQTE.TQ_Remise01REM_Valeur.Value > 0;
										// The reduction is rebuilt from scratch for each tier, in
										// percent points.
										reduction = 0;
										// Only type 1 (percent) and type 2 (amount) count as a
										// real discount.
										if (F_TARIFQTE.TQ_Remise01REM_Type != 1 && F_TARIFQTE.TQ_Remise01REM_Type != 2)
										{
											cumul = false;
										}

										bool inside = cumul;
										if (cumul == false)
										{
											// A tier without its own discount is still emitted
											// after a discounted tier, or when the unit price
											// differs from the product price, so the price for its
											// quantities is set explicitly.
											if (i > 0 && conditionquantitatives[i - 1].TQ_Remise01REM_Valeur.Value > 0)
											{
												inside = true;
											}
											else if (specificUnitPricesItem.Price != Product.Price)
											{
												inside = true;
											}
										}

										if (inside)
										{
											decimal finalpriceq1 = specificUnitPricesItem.Price;
											if (F_TARIFQTE.TQ_Remise01REM_Type == 1)
											{
												finalpriceq1 = specificUnitPricesItem.Price
													* ((100 - F_TARIFQTE.TQ_Remise01REM_Valeur.Value) / 100);

												reduction +=
													F_TARIFQTE.TQ_Remise01REM_Valeur.Value;
											}
											else if (F_TARIFQTE.TQ_Remise01REM_Type == 2)
											{
												// An amount is turned into percent points of the
												// unit price: 5 off 50 gives 10.
												decimal pourcentconversion =
													F_TARIFQTE.TQ_Remise01REM_Valeur.Value
													/ specificUnitPricesItem.Price * 100;
												reduction += pourcentconversion;

												finalpriceq1 = specificUnitPricesItem.Price
													- F_TARIFQTE.TQ_Remise01REM_Valeur.Value;
											}

											if (
												F_TARIFQTE.TQ_Remise02REM_Valeur != null
												&& F_TARIFQTE.TQ_Remise02REM_Valeur > 0
											)
											{
												decimal finalprice1 = finalpriceq1;
												if (F_TARIFQTE.TQ_Remise02REM_Type == 1)
												{
													finalprice1 = finalpriceq1
														* ((100 - F_TARIFQTE.TQ_Remise02REM_Valeur.Value) / 100);
												}
												else if (F_TARIFQTE.TQ_Remise02REM_Type == 2)
												{
													finalprice1 = finalpriceq1
													- F_TARIFQTE.TQ_Remise02REM_Valeur.Value;
												}

												// After a second discount the reduction is
												// recomputed from the chained price: 100 with 10%
												// then 5 off gives 90, then 85, so 15.
												reduction = 100 - finalprice1 / specificUnitPricesItem.Price * 100;

												if (
													F_TARIFQTE.TQ_Remise03REM_Valeur != null
													&& F_TARIFQTE.TQ_Remise03REM_Valeur > 0
												)
												{
													decimal finalpriceq3 = finalprice1;
													if (F_TARIFQTE.TQ_Remise03REM_Type == 1)
													{
														finalpriceq3 = finalprice1
															* ((100 - F_TARIFQTE.TQ_Remise03REM_Valeur.Value) / 100);
													}
													else if (F_TARIFQTE.TQ_Remise03REM_Type == 2)
													{
														finalpriceq3 = finalprice1
													- F_TARIFQTE.TQ_Remise03REM_Valeur.Value;
													}

													// A third discount chains on: 85 with a further 10%
													// gives 76.5, so the reduction becomes 23.5.
													reduction = 100 - (finalpriceq3 / specificUnitPricesItem.Price) * 100;
												}
											}

											PsSpecificPriceGroupKey = new group_key(
												specificUnitPricesItem.Pre_id,
												PsGroup.Grp_Pre_Id,
												PsGroup.Grp_CatTarifId,
												quantitytemp,
												finalprice);

											// When the reduction is zero the entry has type
											// "amount" and reduction 0, so it only fixes the price
											// at the unit price.
											PsSpecificPriceGroupKey.PsSpecificPrice = new PsSpecificPrice()
											{
												IdProduct = Product.IdProduct,
												IDCurrency = 0,
												IDCountry = 0,
												IDGroup = (ushort)PsGroup.Grp_Pre_Id,
												Price = specificUnitPricesItem.Price,
												ReductionType = reduction > 0 ? "percentage" : "amount",
												Reduction = reduction / 100 > 0 ? reduction / 100 : 0,
												FromQuantity = (ushort)quantitytemp,
												IDShop = Global.CurrentShop.IdShop,
												IDShopGroup = Global.CurrentShop.IdShopGroup,
												IDCart = 0,
												IDCustomer = 0,
												IDProductAttribute = Convert.ToUInt32(specificUnitPricesItem.Pre_id),
												IDSpecificPriceRule = 0
											};
											PsSpecificPriceGroupKey.remise_articlecategorie = PsSpecificPriceGroupKey.PsSpecificPrice.Reduction;
											if (mode == RemiseMode.RemiseArticle)
											{
												// Unlike the discount branch, RemiseArticle here
												// overwrites the reduction of an existing key
												// instead of appending.
												if (Contains(prixSpecifiqueGroupes, PsSpecificPriceGroupKey))
												{
													Read(prixSpecifiqueGroupes, PsSpecificPriceGroupKey)
															.PsSpecificPrice.Reduction =
														reduction / 100 > 0 ? reduction / 100 : 0;
												}
												else
												{
													prixSpecifiqueGroupes.Add(PsSpecificPriceGroupKey);
												}
											}
											else if (mode == RemiseMode.RemiseCumulee
												|| mode == RemiseMode.RemiseEnCascade
												|| mode == RemiseMode.RemiseCumuleeCatFamille
												|| mode == RemiseMode.RemiseEnCascadeCatFamille)
											{
												if (!Contains(prixSpecifiqueGroupes, PsSpecificPriceGroupKey))
												{
													prixSpecifiqueGroupes.Add(PsSpecificPriceGroupKey);
												}
												else if (mode == RemiseMode.RemiseCumulee || mode == RemiseMode.RemiseCumuleeCatFamille)
												{
													// Same cumulative sum as the discount branch, using
													// this tier's rate.
													Read(prixSpecifiqueGroupes, PsSpecificPriceGroupKey).PsSpecificPrice.Reduction +=
														reduction / 100 > 0 ? reduction / 100 : 0;
												}
												else if (mode == RemiseMode.RemiseEnCascade || mode == RemiseMode.RemiseEnCascadeCatFamille)
												{
													group_key psSpecificPriceGroupKey =
														Read(prixSpecifiqueGroupes, PsSpecificPriceGroupKey);
													if (psSpecificPriceGroupKey.PsSpecificPrice.Price != 0)
													{
														// Same cascade combination as the discount branch,
														// using this tier's rate.
														psSpecificPriceGroupKey.PsSpecificPrice.Reduction =
															(100 - psSpecificPriceGroupKey.PsSpecificPrice.Price *
																(1 -
																psSpecificPriceGroupKey.PsSpecificPrice
																	.Reduction) *
																(1 - reduction / 100) * 100 /
																psSpecificPriceGroupKey.PsSpecificPrice.Price) / 100;
													}
													else
													{
														psSpecificPriceGroupKey.PsSpecificPrice.Reduction =
															(100 - (1 - psSpecificPriceGroupKey.PsSpecificPrice.Reduction)
																* (1 - reduction / 100) * 100) / 100;
													}
												}
											}

											rateCategoryArticle.Add(PsGroup.Grp_CatTarifId.Value);
											counter = i;
										}

										if (F_TARIFQTE.TQ_BorneSup != null && F_TARIFQTE.TQ_BorneSup != 0)
										{
											// The next tier starts after this bound, counted in
											// unit-price packs: bound 10 with Qte 1 gives 11, with
											// Qte 5 gives 3; a null quotient gives 2, and a null
											// or zero bound leaves the start unchanged.
											quantitytemp = Convert.ToInt64(Math.Floor((F_TARIFQTE.TQ_BorneSup.Value / specificUnitPricesItem.Qte) ?? 1)) + 1;
										}
									}
								}
								else if (conditionquantitatives.Any(result => result.TQ_PrixNet.Value > 0))
								{
									// cas prix net supplementaire
									previousreductionht = 0;
									counter = 0;
									for (int i = 0; i < conditionquantitatives.Count; i++)
									{
										// The key uses the start quantity before this tier moves
										// it on.
										PsSpecificPriceGroupKey = new group_key(
										specificUnitPricesItem.Pre_id,
										PsGroup.Grp_Pre_Id,
										PsGroup.Grp_CatTarifId,
										quantitytemp,
										finalprice);

										F_TARIFQTE F_TARIFQTE = conditionquantitatives[i];
										// A zero net price falls back to the unit price.
										if (F_TARIFQTE.TQ_PrixNet.Value == 0)
										{
											htprice = specificUnitPricesItem.Price;
										}
										else
										{
											htprice = F_TARIFQTE.TQ_PrixNet.Value;
											if (htprice > 0)
											{
												if (F_ARTCLIENT.AC_PrixTTC == (short)TarifTTC.TTC)
												{
													if (PsTax != null)
													{
														// A TTC net price is converted to HT and then the
														// ecotax is removed: 120 at 20% with ecotax 2 gives
														// 100 - 2 = 98; without PsTax the price is kept as
														// is.
														htprice = (htprice
														/ (1
														+ PsTax.Rate / 100))
														- Product.ecotaxe_htsage;
													}
												}
											}
										}

										previousreductionht = 0;
										// counter holds the index of the last emitted tier, so the
										// previous tier's price, converted the same way, is read
										// only after a tier past the first has been emitted.
										if (counter > 0)
										{
											F_TARIFQTE F_TARIFQTE2 = conditionquantitatives[i - 1];
											if (F_TARIFQTE2.TQ_PrixNet.Value == 0)
											{
												previousreductionht = specificUnitPricesItem.Price;
											}
											else
											{
												previousreductionht = F_TARIFQTE2.TQ_PrixNet.Value;
												if (previousreductionht > 0)
												{
													if (F_ARTCLIENT.AC_PrixTTC == (short)TarifTTC.TTC)
													{
														if (PsTax != null)
														{
															previousreductionht = (previousreductionht
														/ (1
														+ PsTax.Rate / 100))
														- Product.ecotaxe_htsage;
														}
													}
												}
											}
										}

										// A tier is emitted when its price departs from the unit
										// or product price, or when it must replace a differing
										// previous tier price.
										if (
											htprice != specificUnitPricesItem.Price || htprice != Product.Price
											|| (counter > 0 && previousreductionht != specificUnitPricesItem.Price))
										{
											// The entry fixes the price at the HT net price with
											// no reduction; an existing key is left untouched, and
											// the category is recorded once in netPriceCategory.
											if (!Contains(prixSpecifiqueGroupes, PsSpecificPriceGroupKey))
											{
												PsSpecificPriceGroupKey.PsSpecificPrice = new PsSpecificPrice()
												{
													IdProduct = Product.IdProduct,
													IDCurrency = 0,
													IDCountry = 0,
													IDGroup = (ushort)PsGroup.Grp_Pre_Id,
													Price = htprice,
													ReductionType = "amount",
													Reduction = 0,
													FromQuantity = (ushort)quantitytemp,
													IDShop = Global.CurrentShop.IdShop,
													IDShopGroup = Global.CurrentShop.IdShopGroup,
													IDCart = 0,
													IDCustomer = 0,
													IDProductAttribute = Convert.ToUInt32(specificUnitPricesItem.Pre_id),
													IDSpecificPriceRule = 0
												};
												prixSpecifiqueGroupes.Add(PsSpecificPriceGroupKey);
												if (!netPriceCategory.Contains(PsGroup.Grp_CatTarifId.Value))
												{
													netPriceCategory.Add(PsGroup.Grp_CatTarifId.Value);
												}
											}

											counter = i;
										}

										if (F_TARIFQTE.TQ_BorneSup != null && F_TARIFQTE.TQ_BorneSup != 0)
										{
											quantitytemp = Convert.ToInt64(
												Math.Floor(
												(F_TARIFQTE.TQ_BorneSup.Value
												/ specificUnitPricesItem.Qte) ?? 1))
												+ 1;
										}
									}
								}
								else if (specificUnitPricesItem.Price > 0)
								{
									// cas prix hors remise
									PsSpecificPriceGroupKey = new group_key(
										specificUnitPricesItem.Pre_id,
										PsGroup.Grp_Pre_Id,
										PsGroup.Grp_CatTarifId,
										quantitytemp,
										finalprice);
									// AC_TypeRem 1 marks the article as excluded from discounts
									// for this category, and the category is recorded once.
									PsSpecificPriceGroupKey.horsremise_article = F_ARTCLIENT.AC_TypeRem == 1;
									if (PsSpecificPriceGroupKey.horsremise_article)
									{
										if (!offDiscountCategoryArticle.Contains(PsGroup.Grp_CatTarifId.Value))
										{
											offDiscountCategoryArticle.Add(PsGroup.Grp_CatTarifId.Value);
										}
									}

									if (!Contains(prixSpecifiqueGroupes, PsSpecificPriceGroupKey))
									{
										PsSpecificPriceGroupKey.PsSpecificPrice = new PsSpecificPrice()
										{
											IdProduct = Product.IdProduct,
											IDCurrency = 0,
											IDCountry = 0,
											IDGroup = (ushort)PsGroup.Grp_Pre_Id,
											Price = specificUnitPricesItem.Price,
											ReductionType = "amount",
											Reduction = 0,
											FromQuantity = (ushort)quantitytemp,
											IDShop = Global.CurrentShop.IdShop,
											IDShopGroup = Global.CurrentShop.IdShopGroup,
											IDCart = 0,
											IDCustomer = 0,
											IDProductAttribute = Convert.ToUInt32(specificUnitPricesItem.Pre_id),
											IDSpecificPriceRule = 0
										};
										prixSpecifiqueGroupes.Add(PsSpecificPriceGroupKey);
									}
								}
							}
						}
					}
					else
					{
						// Without a category row, the price GetHTPrice gives with no row is used,
						// and an entry is added for the base product only when it differs from the
						// product price.
						decimal finalprice = GetHTPrice(F_ARTICLE, null, PsTax, Product);
						if (finalprice != Product.Price)
						{
							PsSpecificPriceGroupKey = new group_key(
								0,
								PsGroup.Grp_Pre_Id,
								PsGroup.Grp_CatTarifId,
								quantitytemp,
								Product.Price);

							if (!Contains(prixSpecifiqueGroupes, PsSpecificPriceGroupKey))
							{
								PsSpecificPriceGroupKey.PsSpecificPrice = new PsSpecificPrice()
								{
									IdProduct = Product.IdProduct,
									IDCurrency = 0,
									IDCountry = 0,
									IDGroup = (ushort)PsGroup.Grp_Pre_Id,
									Price = finalprice,
									ReductionType = "amount",
									Reduction = 0,
									FromQuantity = (ushort)quantitytemp,
									IDShop = Global.CurrentShop.IdShop,
									IDShopGroup = Global.CurrentShop.IdShopGroup,
									IDCart = 0,
									IDCustomer = 0,
									IDProductAttribute = 0,
									IDSpecificPriceRule = 0
								};
								prixSpecifiqueGroupes.Add(PsSpecificPriceGroupKey);
							}
						}
					}
				}
			}

			// When timing is on, a line tagged with the step code and article reference records
			// the time elapsed since inter.
			if (ChronoSynchroStockPriceActif)
			{
				log_chrono.Add("211-CategorieTarifaire;" + F_ARTICLE.AR_Ref + ";" + (DateTime.UtcNow - inter).ToString());
			}

			inter = DateTime.UtcNow;

			// Only prixSpecifiqueGroupes, rateCategoryArticle, netPriceCategory and
			// offDiscountCategoryArticle can change here; the other lists pass through as
			// received.
			return new SpecificPriceList()
			{
				prixSpecifiqueGroupes = prixSpecifiqueGroupes,
				prixSpecifiqueClients = prixSpecifiqueClients,
				rateExceptionClients = rateExceptionClients,
				netPriceDiscountClients = netPriceDiscountClients,
				rateFamilleClients = rateFamilleClients,
				rateCategoryArticle = rateCategoryArticle,
				rateClientArticle = rateClientArticle,
				netPriceCategory = netPriceCategory,
				offDiscountClients = offDiscountClients,
				offDiscountCategoryArticle = offDiscountCategoryArticle,
				offDiscountCategoryFamille = offDiscountCategoryFamille
			};
		}
	}
}
