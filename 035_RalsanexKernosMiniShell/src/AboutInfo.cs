using System;
using Microsoft.Win32;
using System.Reflection;
using System.IO;
using System.Globalization;
using System.Drawing;

namespace Ralsanex.Kernos.MiniShell
{
	/// <summary>
	/// renseigne les infos sur la fenetre a propos
	/// </summary>
	public class AboutInfo
	{
		private readonly string companyName;
		private readonly string contactName;
		private readonly string addressLine1;
		private readonly string addressLine2;
		private readonly string addressLine3;
		private readonly string addressLine4;
		private readonly string copyrightFrom;
		private readonly string copyrightTo;
		private readonly string phoneTollFree;
		private readonly string phoneInternational;
		private readonly string fax;
		private readonly string email;
		private readonly string website;
		private readonly string logoFilename;

		/// <summary>
		/// Constructeur
		/// </summary>
		public AboutInfo()
		{
			// If the key is missing, every contact field stays null. If the key exists, only
			// missing values become empty strings.
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\Ralsanex\Info"))
			{
				if (key != null)
				{
					logoFilename = key.GetValue("LogoFilename", string.Empty).ToString();
					contactName = key.GetValue("ContactName", string.Empty).ToString();
					companyName = key.GetValue("CompanyName", string.Empty).ToString();
					addressLine1 = key.GetValue("AddressLine1", string.Empty).ToString();
					addressLine2 = key.GetValue("AddressLine2", string.Empty).ToString();
					addressLine3 = key.GetValue("AddressLine3", string.Empty).ToString();
					addressLine4 = key.GetValue("AddressLine4", string.Empty).ToString();
					phoneTollFree = key.GetValue("PhoneTollFree", string.Empty).ToString();
					phoneInternational = key.GetValue("PhoneInternational", string.Empty).ToString();
					fax = key.GetValue("Fax", string.Empty).ToString();
					email = key.GetValue("Email", string.Empty).ToString();
					website = key.GetValue("Website", string.Empty).ToString();								
				}
			}

			// These defaults stay unless an installed product entry whose InstallPath1 matches
			// this assembly's folder overrides them.
			copyrightFrom = "2010";
			copyrightTo = "2010";

			//calcul du numero de droit
			string productKey = FindProductKey("SHELL");
			if (!string.IsNullOrEmpty(productKey))
			{
				using (RegistryKey key = Registry.LocalMachine.OpenSubKey(productKey))
				{
					if (key != null)
					{
						// Each subkey is a version entry. The first one whose install path matches
						// wins, and later ones are not read.
						foreach (string subKeyName in key.GetSubKeyNames())
						{
							using (RegistryKey subKey = key.OpenSubKey(subKeyName))
							{
								string installPath = subKey.GetValue("InstallPath1", string.Empty).ToString();
								//le shell ou ApplicationLauncher est installe
								string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
								// The match is exact apart from case and the install path's closing
								// separator. The compared folder comes from the assembly's file location.
								if (string.Compare(installPath.TrimEnd('\\', '/'), path, true, CultureInfo.InvariantCulture) == 0)
								{
									// A missing value keeps the default year.
									copyrightFrom = subKey.GetValue("CopyrightFrom", copyrightFrom).ToString();
									copyrightTo = subKey.GetValue("CopyrightTo", copyrightTo).ToString();
									break;
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Retourne le logo de la companie
		/// </summary>
		public Image CompanyLogo
		{
			get
			{
				// A null or empty path fails File.Exists, so no logo gives null. Each call returns
				// a new Bitmap that the caller must dispose. The file stays open while that bitmap
				// lives.
				if (File.Exists(logoFilename))
				{
					return new Bitmap(logoFilename);
				}

				return null;
			}
		}
		/// <summary>
		/// Retourne le nom de la companie
		/// </summary>
		public string CompanyName
		{
			get { return companyName; }
		}
		/// <summary>
		/// Retourne l'adresse 1
		/// </summary>
		public string AddressLine1
		{
			get { return addressLine1; }
		}
		/// <summary>
		/// Retourne l'adresse 2
		/// </summary>
		public string AddressLine2
		{
			get { return addressLine2;}
		}
		/// <summary>
		/// Retourne l'adresse 3
		/// </summary>
		public string AddressLine3
		{
			get { return addressLine3; }
		}
		/// <summary>
		/// Retourne l'adresse 4
		/// </summary>
		public string AddressLine4
		{
			get { return addressLine4; }
		}
		/// <summary>
		/// Retourne l'annee de debut de copyright
		/// </summary>
		public string CopyrightFrom
		{
			get { return copyrightFrom; }
		}
		/// <summary>
		/// Retourne l'annee de fin de copyright
		/// </summary>
		public string CopyrightTo
		{
			get { return copyrightTo; }
		}
		/// <summary>
		/// Retourne le numero de telephone pour les USA - Canada
		/// </summary>
		public string PhoneTollFree
		{
			get { return phoneTollFree; }
		}
		/// <summary>
		/// Retourne le numero de telephone international
		/// </summary>
		public string PhoneInternational
		{
			get { return phoneInternational; }
		}
		/// <summary>
		/// Retourne le numero de fax
		/// </summary>
		public string Fax
		{
			get { return fax; }
		}
		/// <summary>
		/// Retourne le courier courriel
		/// </summary>
		public string Email
		{
			get { return email; }
		}
		/// <summary>
		/// Retourne le site web
		/// </summary>
		public string Website
		{
			get { return website; }
		}
		/// <summary>
		/// Retourne le nom du responsable
		/// </summary>
		public string ContactName
		{
			get { return contactName; }
		}

		/// <summary>
		/// This walks Installed Products\hive\family\product\version. It returns the product key,
		/// not the version key, for the first product whose name matches, ignoring case, and that
		/// has a version with a non-empty InstallPath1. It returns an empty string when nothing
		/// matches.
		/// </summary>
		private string FindProductKey(string productName)
		{
			using (var productsKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Ralsanex\Installed Products"))
			{
				if (productsKey != null)
				{
					foreach (var hive in productsKey.GetSubKeyNames())
					{
						using (var hiveKey = productsKey.OpenSubKey(hive))
						{
							if (hiveKey != null)
							{
								foreach (var productFamily in hiveKey.GetSubKeyNames())
								{
									using (var productFamilyKey = hiveKey.OpenSubKey(productFamily))
									{
										if (productFamilyKey != null)
										{
											foreach (var product in productFamilyKey.GetSubKeyNames())
											{
												if (string.Compare(product, productName, StringComparison.OrdinalIgnoreCase) == 0)
												{
													using (var productKey = productFamilyKey.OpenSubKey(product))
													{
														if (productKey != null)
														{
															foreach (var productVersion in productKey.GetSubKeyNames())
															{
																using (var productVersionKey = productKey.OpenSubKey(productVersion))
																{
																	if (productVersionKey != null)
																	{
																		var installPath = productVersionKey.GetValue("InstallPath1", string.Empty).ToString();
																		if (installPath.Length != 0)
																		{
																			// RegistryKey.Name includes the root, but OpenSubKey
																			// on LocalMachine needs a relative path. For
																			// example, "HKEY_LOCAL_MACHINE\SOFTWARE\Ralsanex\X"
																			// becomes "SOFTWARE\Ralsanex\X".
																			var keyPath = productKey.Name.Replace(@"HKEY_LOCAL_MACHINE\", string.Empty);

																			return keyPath;
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}

				}
			}
			return string.Empty;
		}

	}
}
