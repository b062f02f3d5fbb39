using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using Microsoft.Win32;
using Ralsanex.Kernos.Licensing.Data;
using Ralsanex.Kernos.Licensing.Data.Xml;

namespace Ralsanex.Kernos.Licensing
{
	/// <summary>
	/// The unit's licence: a signed ExpiryDate licensing document whose first entry is the
	/// platform and whose other entries are module upgrades, kept with the signed application
	/// modules associations under HKLM\Software\Ralsanex\Licensing. Every stored document is
	/// verified again each time it is read. A product (short name, required licensing system
	/// version, release date) is licensed when its release date is not later than the platform's
	/// expiry date, or than that of a module upgrade the product is associated with.
	/// </summary>
	public static class LicenseManager
	{
		const string LicensingRegistryKey = "Software\\Ralsanex\\Licensing";
		const string LicenseRegistryValue = "License";
		const string AssociationsRegistryKey = LicensingRegistryKey + "\\ApplicationModulesAssociations";


		/// <summary>
		/// Throws ExecutionUnauthorizedException, with the cause as inner exception, unless the
		/// stored licence covers the product.
		/// </summary>
		public static void AuthorizeExecution(int licensingSystemVersion, string softwareProductShortName, DateTime releaseDate)
		{
			bool licensed;
			try
			{
				licensed = IsLicensed(ReadLicense(), licensingSystemVersion, softwareProductShortName, releaseDate);
			}
			catch (Exception exception)
			{
				throw new ExecutionUnauthorizedException(exception);
			}

			if (licensed == false)
				throw new ExecutionUnauthorizedException();
		}

		/// <summary>
		/// Null when no licence is stored.
		/// </summary>
		public static LicensingInformation GetLicensingInformation()
		{
			ExpiryDateDocument licence = ReadLicense();
			if (licence == null)
				return null;

			UnitUpgrades unitUpgrades = new UnitUpgrades();
			for (int index = 1; index < licence.ExpiryDates.Count; index++)
				unitUpgrades.Add(new UnitLicensing(licence.ExpiryDates[index]));

			return new LicensingInformation(new UnitStorageLicensingInformation(licence.ExpiryDates[0], new PlatformRecord(unitUpgrades)));
		}

		/// <summary>
		/// Stores a verified ExpiryDate document as the unit's licence. Once the unit holds a valid
		/// licence, a new one must name the same platform serial number.
		/// </summary>
		public static void SetLicense(LicensingDocument licensingDocument)
		{
			ExpiryDateDocument licence = (ExpiryDateDocument)Open(licensingDocument, LicensingDocumentTypes.ExpiryDate, typeof(ExpiryDateDocument));

			ExpiryDateDocument current;
			try
			{
				current = ReadLicense();
			}
			catch (StorageException)
			{
				throw;
			}
			catch (Exception)
			{
				// A stored licence that no longer verifies is replaced.
				current = null;
			}

			if (current != null  &&  string.Equals(current.ExpiryDates[0].SerialNumber, licence.ExpiryDates[0].SerialNumber, StringComparison.OrdinalIgnoreCase) == false)
				throw new InvalidSerialNumberException();

			WriteDocument(LicensingRegistryKey, LicenseRegistryValue, licensingDocument);
		}

		/// <summary>
		/// Sets Compliant on each package; a package that cannot be checked is not compliant.
		/// </summary>
		public static void IsPackageCompliant(ref PackageCompliance[] packages)
		{
			ExpiryDateDocument licence = ReadLicense();

			foreach (PackageCompliance package in packages)
			{
				try
				{
					package.Compliant = IsLicensed(licence, package.LicensingSystemVersion, package.SoftwareProductShortName, package.ReleaseDate);
				}
				catch (Exception)
				{
					package.Compliant = false;
				}
			}
		}

		/// <summary>
		/// Applies the licence to installed packages: throws ExecutionUnauthorizedException for the
		/// first one it does not cover.
		/// </summary>
		public static void Apply(Package[] packages)
		{
			foreach (Package package in packages)
				AuthorizeExecution(package.LicensingSystemVersion, package.SoftwareProductShortName, package.ReleaseDate);
		}

		/// <summary>
		/// Stores a verified ApplicationModulesAssociation document under each product it names.
		/// </summary>
		public static void AddApplicationModulesAssociation(LicensingDocument licensingDocument)
		{
			ApplicationModulesAssociationDocument associations = (ApplicationModulesAssociationDocument)Open(licensingDocument, LicensingDocumentTypes.ApplicationModulesAssociation, typeof(ApplicationModulesAssociationDocument));
			if (associations.ApplicationModulesAssociations == null)
				return;

			foreach (ApplicationModulesAssociation association in associations.ApplicationModulesAssociations)
			{
				if (string.IsNullOrEmpty(association.SoftwareProductShortName) == false)
					WriteDocument(AssociationsRegistryKey, association.SoftwareProductShortName.ToUpperInvariant(), licensingDocument);
			}
		}

		static bool IsLicensed(ExpiryDateDocument licence, int licensingSystemVersion, string softwareProductShortName, DateTime releaseDate)
		{
			if (DocumentSignature.IsSupported(licensingSystemVersion) == false)
				throw new LicensingSystemVersionNotSupportedException(licensingSystemVersion);

			if (licence == null)
				return false;

			if (Covers(licence.ExpiryDates[0], releaseDate))
				return true;

			List<string> modules = ReadAssociatedModules(softwareProductShortName);
			for (int index = 1; index < licence.ExpiryDates.Count; index++)
			{
				if (modules.Contains(licence.ExpiryDates[index].Identifier)  &&  Covers(licence.ExpiryDates[index], releaseDate))
					return true;
			}

			return false;
		}

		/// <summary>
		/// Dates are compared without the time of day. An Activation expiry also ends the licence
		/// on that date, whatever the release date.
		/// </summary>
		static bool Covers(ExpiryDate expiryDate, DateTime releaseDate)
		{
			if (expiryDate.Type == ExpiryDateType.Unknown)
				return false;

			if (expiryDate.Type == ExpiryDateType.Activation  &&  DateTime.Today > expiryDate.Date.Date)
				return false;

			return releaseDate.Date <= expiryDate.Date.Date;
		}

		static List<string> ReadAssociatedModules(string softwareProductShortName)
		{
			List<string> modules = new List<string>();
			if (string.IsNullOrEmpty(softwareProductShortName))
				return modules;

			LicensingDocument document = ReadDocument(AssociationsRegistryKey, softwareProductShortName.ToUpperInvariant());
			if (document == null)
				return modules;

			ApplicationModulesAssociationDocument associations = (ApplicationModulesAssociationDocument)Open(document, LicensingDocumentTypes.ApplicationModulesAssociation, typeof(ApplicationModulesAssociationDocument));
			foreach (ApplicationModulesAssociation association in associations.ApplicationModulesAssociations ?? new List<ApplicationModulesAssociation>())
			{
				if (string.Equals(association.SoftwareProductShortName, softwareProductShortName, StringComparison.OrdinalIgnoreCase)  &&  association.SupportedModules != null)
				{
					foreach (AssociationModuleInformation module in association.SupportedModules)
						modules.Add(module.Identifier);
				}
			}

			return modules;
		}

		/// <summary>
		/// The stored licence, verified; null when none is stored.
		/// </summary>
		static ExpiryDateDocument ReadLicense()
		{
			LicensingDocument document = ReadDocument(LicensingRegistryKey, LicenseRegistryValue);
			if (document == null)
				return null;

			return (ExpiryDateDocument)Open(document, LicensingDocumentTypes.ExpiryDate, typeof(ExpiryDateDocument));
		}

		/// <summary>
		/// Checks the document type and the signatures, then reads the data.
		/// </summary>
		static object Open(LicensingDocument licensingDocument, LicensingDocumentTypes documentType, Type dataType)
		{
			if (licensingDocument == null)
				throw new ArgumentNullException("licensingDocument");

			if (string.Equals(licensingDocument.DocumentType, documentType.ToString(), StringComparison.OrdinalIgnoreCase) == false)
				throw new UnknownDocumentTypeException(null, licensingDocument.DocumentType);

			DocumentSignature.Verify(licensingDocument);

			object data;
			try
			{
				data = Serializer.DeserializeFromString(dataType, licensingDocument.Data);
			}
			catch (Exception exception)
			{
				throw new DocumentCorruptedException(exception);
			}

			ExpiryDateDocument expiryDates = data as ExpiryDateDocument;
			if (expiryDates != null  &&  (expiryDates.ExpiryDates == null  ||  expiryDates.ExpiryDates.Count == 0))
				throw new DocumentCorruptedException();

			return data;
		}

		static LicensingDocument ReadDocument(string keyName, string valueName)
		{
			string xml;
			try
			{
				using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyName))
					xml = key == null ? null : key.GetValue(valueName) as string;
			}
			catch (Exception exception)
			{
				if (exception is SecurityException  ||  exception is IOException  ||  exception is UnauthorizedAccessException)
					throw new StorageException(exception);

				throw;
			}

			if (xml == null)
				return null;

			try
			{
				return (LicensingDocument)Serializer.DeserializeFromString(typeof(LicensingDocument), xml);
			}
			catch (Exception exception)
			{
				throw new DocumentCorruptedException(exception);
			}
		}

		static void WriteDocument(string keyName, string valueName, LicensingDocument licensingDocument)
		{
			string xml = Serializer.SerializeToString(typeof(LicensingDocument), licensingDocument);
			try
			{
				using (RegistryKey key = Registry.LocalMachine.CreateSubKey(keyName))
					key.SetValue(valueName, xml);
			}
			catch (Exception exception)
			{
				if (exception is SecurityException  ||  exception is IOException  ||  exception is UnauthorizedAccessException)
					throw new StorageException(exception);

				throw;
			}
		}
	}
}
