/*
 * Holds the OTDR project settings in one shared OtdrProperties instance. These are the general
 * options and the five numeric precisions, the per-wavelength pass/fail thresholds, the
 * event-matching and macrobend tolerances, the file-matching options and the smart-template flags.
 * InitOtdrSettings first stores the factory-default XML and then has each nested helper read its
 * part from the project's OTDR element. When a node is missing or does not parse, the helper falls
 * back, element by element, to the same place in the factory copy. The nested helpers reach the
 * outer object through the static otdrProperties field, so CreateInstance must run before any of
 * them is used. GetOtdrProperties writes the current state into a new document, using the element
 * names the loaders look for.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.OtdrOlm.Interfaces;
using Ralsanex.Kernos;
using Resource = Ralsanex.FastReporter.Otdr.Properties.Resource;
using Convert = Ralsanex.Kernos.Convert;

namespace Ralsanex.FastReporter.OtdrPlug
{
	/// <summary>
	/// The public surface is a set of thin wrappers over four private helper objects and the
	/// SmartTemplate object. Only the precision setters add behaviour: they raise PrecisionChanged.
	/// The type implements IPrecisionService and IOtdrOlmProperties through these wrappers and the
	/// events below.
	/// </summary>
	public class OtdrProperties : IPrecisionService, IOtdrOlmProperties
	{
		/// <summary>
		/// Keeps the scalar OTDR options and the precision digit counts. Its loaders write the
		/// backing fields directly through TryParse out parameters, so a load raises none of the
		/// outer change events. Every loader uses the same two-level fallback: the project element,
		/// else the factory element of the same name; and when the text does not parse, the factory
		/// value again.
		/// </summary>
		private class GeneralProperties
		{
			#region {Variables}

			private int pulseBaseLine;
			private bool includeSpanStartValues;
			private bool includeSpanEndValues;
			private bool keepSpanStart;
			private bool keepSpanEnd;
			private bool saveZoomedAreaAndMarkers;
			private bool saveEventAndThresholdsInFile;
			private double loopLength;
			private bool keepOriginalFilesInProject;

			#endregion

			#region{Properties}

			public int PulseBaseLine
			{
				set { pulseBaseLine = value; }
				get { return this.pulseBaseLine; }
			}

			public bool IncludeSpanStartValues
			{
				set { includeSpanStartValues = value; }
				get { return this.includeSpanStartValues; }
			}

			public bool IncludeSpanEndValues
			{
				set { includeSpanEndValues = value; }
				get { return this.includeSpanEndValues; }
			}


			/// <summary>
			/// Starts true and is neither loaded nor saved in this file; it changes only through
			/// the outer ShowVirtualBdrErrorMessage wrapper.
			/// </summary>
			public bool ShowVirtualBdrErrorMessage { get; set; } = true;

			/// <summary>
			/// KeepSpanEnd and KeepSpanStart have no setters. They change only when
			/// InitGeneralSettings or InitDefaultGeneralSettings assigns the backing fields, and
			/// GetOtdrProperties writes them back as they are.
			/// </summary>
			public bool KeepSpanEnd
			{
				get { return this.keepSpanEnd; }
			}

			public bool KeepSpanStart
			{
				get { return this.keepSpanStart; }
			}


			/// <summary>
			/// The five precision properties back the outer wrappers of the same names. The
			/// threshold builders in ApplicationThresholds cast these values to ushort and pass
			/// them as the digit count of each RangeField they create.
			/// </summary>
			public int DistanceAndLengthPrecisionValue
			{
				get { return this.distanceAndLengthPrecisionValue; }
				set
				{
					this.distanceAndLengthPrecisionValue = value;
				}
			}

			public int LossPrecisionValue
			{
				get { return this.lossPrecisionValue; }
				set
				{
					this.lossPrecisionValue = value;
				}
			}

			public int ReflectancePrecisionValue
			{
				get { return this.reflectancePrecisionValue; }
				set
				{
					this.reflectancePrecisionValue = value;
				}
			}

			public int AttenuationPrecisionValue
			{
				get { return this.attenuationPrecisionValue; }
				set
				{
					this.attenuationPrecisionValue = value;
				}
			}

			public int OrlPrecisionValue
			{
				get { return this.oRlPrecisionValue; }
				set
				{
					this.oRlPrecisionValue = value;
				}
			}

			public bool SaveZoomedAreaAndMarkers
			{
				get { return this.saveZoomedAreaAndMarkers; }
				set { this.saveZoomedAreaAndMarkers = value; }
			}

			/// <summary>
			/// Chosen during load by InitEventMatchingMethodProperty, which also applies the
			/// feature-mode rule; a direct assignment through this setter skips that rule.
			/// </summary>
			public LinkViewData.LinkViewData.MatchingType EventMatchingMethod { get; set; }

			public bool UseCalculationThresholdsFromFile
			{
				get { return this.useCalculationThresholdsFromFile; }
				set
				{
					this.useCalculationThresholdsFromFile = value;
				}
			}

			public bool SaveEventAndThresholdsInFile
			{
				get { return this.saveEventAndThresholdsInFile; }
				set { this.saveEventAndThresholdsInFile = value; }
			}

			public double LoopLength
			{
				set { loopLength = value; }
				get { return this.loopLength; }
			}

			public LinkViewData.LinkViewData.LoopbackCreationMode LoopBackMode { get; set; }

			public bool KeepOriginalFilesInProject
			{
				get { return this.keepOriginalFilesInProject; }
				set { this.keepOriginalFilesInProject = value; }
			}


			#endregion

			#region {public Methods}

			/// <summary>
			/// Resets the options to built-in values without reading any XML. It leaves
			/// pulseBaseLine, saveZoomedAreaAndMarkers, loopLength, keepOriginalFilesInProject and
			/// ShowVirtualBdrErrorMessage as they were. The precision numbers it sets are the same
			/// ones as the field initializers at the end of the class.
			/// </summary>
			public void InitDefaultGeneralSettings()
			{
				EventMatchingMethod = LinkViewData.LinkViewData.MatchingType.ByPosition;
				includeSpanStartValues = true;
				includeSpanEndValues = true;
				keepSpanStart = true;
				keepSpanEnd = true;
				distanceAndLengthPrecisionValue = 4;
				lossPrecisionValue = 3;
				reflectancePrecisionValue = 1;
				attenuationPrecisionValue = 3;
				oRlPrecisionValue = 2;

				useCalculationThresholdsFromFile = true;
				saveEventAndThresholdsInFile = true;
				LoopBackMode = LinkViewData.LinkViewData.LoopbackCreationMode.Automatic;
			}

			/// <summary>
			/// Loads every general option from the project's OTDR element, or from the factory OTDR
			/// element when the project has none. If neither exists, nothing changes. Each Init
			/// helper then applies its own per-element fallback. Any exception inside, including
			/// one from a null projectSettings, is replaced by an Exception with a fixed message,
			/// and the original exception is not attached to it.
			/// </summary>
			public void InitGeneralSettings(XmlDocument projectSettings)
			{
				try
				{
					// DocumentElement is null for a document that has no root element. The ?.
					// operator turns that case into the factory fallback below instead of an
					// exception.
					XmlNode otdrNode = (projectSettings.DocumentElement?.SelectSingleNode("OTDR"));
					if (otdrNode == null)
					{
						otdrNode = (otdrProperties.FactoryDefaultProjectSettings.DocumentElement?.SelectSingleNode("OTDR"));
					}

					if (otdrNode != null)
					{
						// The helpers are independent: each one reads only its own child element,
						// so their order does not change the result. InitDisplayLoopback covers
						// three elements by itself.
						InitPulseBaselineProperty(otdrNode);
						InitEventMatchingMethodProperty(otdrNode);
						InitSpanStartProperty(otdrNode);
						InitSpanEndProperty(otdrNode);
						InitKeepSpanStartProperty(otdrNode);
						InitKeepSpanEndProperty(otdrNode);
						InitPrecisionProperties(otdrNode);
						InitSaveZoomedAreaAndMarkersProperties(otdrNode);
						InitUseCalculationThresholdsFromFileProperties(otdrNode);
						InitSaveEventAndThresholdsInFileProperties(otdrNode);
						InitDisplayLoopback(otdrNode);
					}
				}
				catch
				{
					throw new Exception("OTDR General settings failed");
				}
			}

			/// <summary>
			/// Reads SaveZoomedAreaAndMarkers. bool.TryParse accepts True or False in any letter
			/// case, after trimming. Example: project text "yes" fails to parse, so the factory
			/// text "True" is used instead. When neither file has the element, the field keeps its
			/// earlier value.
			/// </summary>
			private void InitSaveZoomedAreaAndMarkersProperties(XmlNode otdrNode)
			{
				XmlNode saveZoomedAreaAndMarkersNode = otdrNode.SelectSingleNode("SaveZoomedAreaAndMarkers");
				if (saveZoomedAreaAndMarkersNode == null)
				{
					saveZoomedAreaAndMarkersNode =
						otdrProperties.FactoryDefaultProjectSettings.DocumentElement?.SelectSingleNode("OTDR")
									  ?.SelectSingleNode("SaveZoomedAreaAndMarkers");
				}

				// TryParse writes straight into the field and stores false when it fails; the
				// assignment inside the if then overwrites that false with the factory value.
				if (saveZoomedAreaAndMarkersNode != null && !bool.TryParse(saveZoomedAreaAndMarkersNode.InnerText.Trim(), out this.saveZoomedAreaAndMarkers))
				{
					this.saveZoomedAreaAndMarkers = BuildSaveZoomedAreaAndMarkersPositionFromFactoryDefaultTemplate();
				}

			}

			/// <summary>
			/// Returns the factory value, or false when the factory element is missing or does not
			/// parse. When the project node was itself taken from the factory, this reads the same
			/// text again, so the result is false.
			/// </summary>
			private bool BuildSaveZoomedAreaAndMarkersPositionFromFactoryDefaultTemplate()
			{
				bool useSaveZoomedAreaAndMarkersPosition = false;
				XmlNode saveZoomandMarkerNode =
					otdrProperties.FactoryDefaultProjectSettings.DocumentElement?.SelectSingleNode("OTDR")
								  ?.SelectSingleNode("SaveZoomedAreaAndMarkers");
				if (saveZoomandMarkerNode != null)
				{
					bool.TryParse(saveZoomandMarkerNode.InnerText.Trim(), out useSaveZoomedAreaAndMarkersPosition);
				}

				return useSaveZoomedAreaAndMarkersPosition;
			}

			/// <summary>
			/// Reads the element named UseThresholdsFromFile, which is not the property name.
			/// SaveUseCalculationThresholdsFromFile writes the same element name, so the value
			/// survives a save and reload.
			/// </summary>
			private void InitUseCalculationThresholdsFromFileProperties(XmlNode otdrNode)
			{
				XmlNode useCalculationThresholdsFromFileNode = otdrNode.SelectSingleNode("UseThresholdsFromFile");
				if (useCalculationThresholdsFromFileNode == null)
				{
					useCalculationThresholdsFromFileNode =
						otdrProperties.FactoryDefaultProjectSettings.DocumentElement?.SelectSingleNode("OTDR")
									  ?.SelectSingleNode("UseThresholdsFromFile");
				}

				if (useCalculationThresholdsFromFileNode != null && !bool.TryParse(useCalculationThresholdsFromFileNode.InnerText.Trim(),
						out this.useCalculationThresholdsFromFile))
				{
					this.useCalculationThresholdsFromFile = BuildUseCalculationThresholdsFromFileFromFactoryDefaultTemplate();
				}
			}

			/// <summary>
			/// Returns the factory UseThresholdsFromFile value, or false when that element is
			/// absent or its text does not parse.
			/// </summary>
			private bool BuildUseCalculationThresholdsFromFileFromFactoryDefaultTemplate()
			{
				bool useCalculationThresholdsFromFilePosition = false;
				XmlNode useCalculationThresholdsFromFileNode =
					otdrProperties.FactoryDefaultProjectSettings.DocumentElement?.SelectSingleNode("OTDR")
								  ?.SelectSingleNode("UseThresholdsFromFile");
				if (useCalculationThresholdsFromFileNode != null)
				{
					bool.TryParse(useCalculationThresholdsFromFileNode.InnerText.Trim(), out useCalculationThresholdsFromFilePosition);
				}

				return useCalculationThresholdsFromFilePosition;
			}

			/// <summary>
			/// Reads SaveEventAndThresholdsInFile with the same project, factory and parse-failure
			/// fallback as the other boolean options.
			/// </summary>
			private void InitSaveEventAndThresholdsInFileProperties(XmlNode otdrNode)
			{
				XmlNode saveEventAndThresholdsInFileNode = otdrNode.SelectSingleNode("SaveEventAndThresholdsInFile");
				if (saveEventAndThresholdsInFileNode == null)
				{
					saveEventAndThresholdsInFileNode =
						otdrProperties.FactoryDefaultProjectSettings.DocumentElement?.SelectSingleNode("OTDR")
									  ?.SelectSingleNode("SaveEventAndThresholdsInFile");
				}

				if (saveEventAndThresholdsInFileNode != null && !bool.TryParse(
						saveEventAndThresholdsInFileNode.InnerText.Trim(), out this.saveEventAndThresholdsInFile))
				{
					this.saveEventAndThresholdsInFile = BuildSaveEventAndThresholdsInFileFromFactoryDefaultTemplate();
				}
			}

			/// <summary>
			/// Returns the factory SaveEventAndThresholdsInFile value, or false when it is missing
			/// or does not parse.
			/// </summary>
			private bool BuildSaveEventAndThresholdsInFileFromFactoryDefaultTemplate()
			{
				bool saveEventAndThresholdsInFilePosition = false;
				XmlNode saveEventAndThresholdsInFileNode =
					otdrProperties.FactoryDefaultProjectSettings.DocumentElement?.SelectSingleNode("OTDR")
								  ?.SelectSingleNode("SaveEventAndThresholdsInFile");
				if (saveEventAndThresholdsInFileNode != null)
				{
					bool.TryParse(saveEventAndThresholdsInFileNode.InnerText.Trim(), out saveEventAndThresholdsInFilePosition);
				}

				return saveEventAndThresholdsInFilePosition;
			}

			/// <summary>
			/// Reads the Distance, Loss, Reflectance, Attenuation and ORL children of Precision. It
			/// falls back to the factory Precision node as a whole only when the project has no
			/// Precision element. Each flag records whether its child was found and parsed, and any
			/// flag still false triggers a lookup of just that child in the factory file. Example:
			/// project Loss text "x" makes TryParse store 0 and return false, so the factory Loss
			/// value replaces the 0. A project without an ORL child gets the factory ORL value.
			/// </summary>
			private void InitPrecisionProperties(XmlNode otdrNode)
			{
				var isPrecisionSaved1 = false;
				var isPrecisionSaved2 = false;
				var isPrecisionSaved3 = false;
				var isPrecisionSaved4 = false;
				var isPrecisionSaved5 = false;
				XmlNode otdrPrecisionNode = otdrNode.SelectSingleNode("Precision");
				if (otdrPrecisionNode == null)
				{
					otdrPrecisionNode =
						otdrProperties.FactoryDefaultProjectSettings.DocumentElement?.SelectSingleNode("OTDR")
									  ?.SelectSingleNode("Precision");
				}

				if (otdrPrecisionNode != null)
				{
					// Children with other names, including comment and whitespace nodes, pass
					// through the switch untouched. A child name that appears twice is parsed
					// twice, and the later one sets the value.
					foreach (XmlNode node in otdrPrecisionNode.ChildNodes)
					{
						switch (node.Name)
						{
							case "Distance":
								isPrecisionSaved1 = int.TryParse(node.InnerText.Trim(),
									out this.distanceAndLengthPrecisionValue);
								break;
							case "Loss":
								isPrecisionSaved2 = int.TryParse(node.InnerText.Trim(),
									out this.lossPrecisionValue);
								break;

							case "Reflectance":
								isPrecisionSaved3 = int.TryParse(node.InnerText.Trim(),
									out this.reflectancePrecisionValue);
								break;

							case "Attenuation":
								isPrecisionSaved4 = int.TryParse(node.InnerText.Trim(),
									out this.attenuationPrecisionValue);
								break;

							case "ORL":
								isPrecisionSaved5 = int.TryParse(node.InnerText.Trim(),
									out this.oRlPrecisionValue);
								break;
						}
					}

					// These factory lookups chain SelectSingleNode without null checks. They
					// assume the factory file has OTDR and Precision elements whenever a project
					// precision is missing or does not parse. An exception here reaches
					// InitGeneralSettings, which rethrows it with its fixed message.
					if (!isPrecisionSaved1)
					{
						XmlNode distanceNode = otdrProperties.FactoryDefaultProjectSettings.DocumentElement
															 .SelectSingleNode("OTDR")
															 .SelectSingleNode("Precision")
															 .SelectSingleNode("Distance");
						// If the factory child is missing as well, the field keeps the 0 stored by
						// the failed TryParse, or its earlier value when the project child was
						// absent.
						if (distanceNode != null)
						{
							int.TryParse(distanceNode.InnerText.Trim(), out this.distanceAndLengthPrecisionValue);
						}
					}

					if (!isPrecisionSaved2)
					{
						XmlNode lossNode = otdrProperties.FactoryDefaultProjectSettings.DocumentElement
														 .SelectSingleNode("OTDR")
														 .SelectSingleNode("Precision")
														 .SelectSingleNode("Loss");
						if (lossNode != null)
						{
							int.TryParse(lossNode.InnerText.Trim(), out this.lossPrecisionValue);
						}
					}

					if (!isPrecisionSaved3)
					{
						XmlNode reflectanceNode = otdrProperties.FactoryDefaultProjectSettings.DocumentElement
																.SelectSingleNode("OTDR")
																.SelectSingleNode("Precision")
																.SelectSingleNode("Reflectance");
						if (reflectanceNode != null)
						{
							int.TryParse(reflectanceNode.InnerText.Trim(), out this.reflectancePrecisionValue);
						}
					}

					if (!isPrecisionSaved4)
					{
						XmlNode attenuationNode = otdrProperties.FactoryDefaultProjectSettings.DocumentElement
																.SelectSingleNode("OTDR")
																.SelectSingleNode("Precision")
																.SelectSingleNode("Attenuation");
						if (attenuationNode != null)
						{
							int.TryParse(attenuationNode.InnerText.Trim(), out this.attenuationPrecisionValue);
						}
					}

					if (!isPrecisionSaved5)
					{
						XmlNode orlNode = otdrProperties.FactoryDefaultProjectSettings.DocumentElement
														.SelectSingleNode("OTDR")
														.SelectSingleNode("Precision")
														.SelectSingleNode("ORL");
						if (orlNode != null)
						{
							int.TryParse(orlNode.InnerText.Trim(), out this.oRlPrecisionValue);
						}
					}
				}
			}

			/// <summary>
			/// Reads KeepSpanEnd, the element SaveKeepSpanEndValue writes. The fallback rules are
			/// the same as for the other boolean options, and since this property has no setter,
			/// loading is one of the only two ways it changes.
			/// </summary>
			private void InitKeepSpanEndProperty(XmlNode otdrNode)
			{
				XmlNode keepSpanEndNode = otdrNode.SelectSingleNode("KeepSpanEnd");
				if (keepSpanEndNode == null)
				{
					keepSpanEndNode =
						otdrProperties.FactoryDefaultProjectSettings.DocumentElement?.SelectSingleNode("OTDR")
									  ?.SelectSingleNode("KeepSpanEnd");
				}

				if (keepSpanEndNode != null && !bool.TryParse(keepSpanEndNode.InnerText.Trim(), out this.keepSpanEnd))
				{
					this.keepSpanEnd = BuildKeepSpanEndFromFactoryDefaultTemplate();
				}
			}

			/// <summary>
			/// Returns the factory KeepSpanEnd value, or false.
			/// </summary>
			private bool BuildKeepSpanEndFromFactoryDefaultTemplate()
			{
				bool keepSpanEndPosition = false;
				XmlNode spanEndNode =
					otdrProperties.FactoryDefaultProjectSettings.DocumentElement?.SelectSingleNode("OTDR")
								  ?.SelectSingleNode("KeepSpanEnd");
				if (spanEndNode != null)
				{
					bool.TryParse(spanEndNode.InnerText.Trim(), out keepSpanEndPosition);
				}

				return keepSpanEndPosition;
			}

			/// <summary>
			/// Reads KeepSpanStart with the same fallback rules; SaveKeepSpanStartValue writes this
			/// element back.
			/// </summary>
			private void InitKeepSpanStartProperty(XmlNode otdrNode)
			{
				XmlNode keepSpanStartNode = otdrNode.SelectSingleNode("KeepSpanStart");
				if (keepSpanStartNode == null)
				{
					keepSpanStartNode =
						otdrProperties.FactoryDefaultProjectSettings.DocumentElement?.SelectSingleNode("OTDR")
									  ?.SelectSingleNode("KeepSpanStart");
				}

				if (keepSpanStartNode != null && !bool.TryParse(keepSpanStartNode.InnerText.Trim(), out this.keepSpanStart))
				{
					this.keepSpanStart = BuildKeepSpanStartFromFactoryDefaultTemplate();
				}
			}

			/// <summary>
			/// Returns the factory KeepSpanStart value, or false.
			/// </summary>
			private bool BuildKeepSpanStartFromFactoryDefaultTemplate()
			{
				bool keepSpanStartPosition = false;
				XmlNode spanStartNode =
					otdrProperties.FactoryDefaultProjectSettings.DocumentElement?.SelectSingleNode("OTDR")
								  ?.SelectSingleNode("KeepSpanStart");
				if (spanStartNode != null)
				{
					bool.TryParse(spanStartNode.InnerText.Trim(), out keepSpanStartPosition);
				}

				return keepSpanStartPosition;
			}

			/// <summary>
			/// Reads IncludeSpanEnd into includeSpanEndValues. The element name differs from the
			/// field name, and SaveSpanEndValue uses the same element name.
			/// </summary>
			private void InitSpanEndProperty(XmlNode otdrNode)
			{
				XmlNode spanEndNode = otdrNode.SelectSingleNode("IncludeSpanEnd");
				if (spanEndNode == null)
				{
					spanEndNode =
						otdrProperties.FactoryDefaultProjectSettings.DocumentElement?.SelectSingleNode("OTDR")
									  ?.SelectSingleNode("IncludeSpanEnd");
				}

				if (spanEndNode != null && !bool.TryParse(spanEndNode.InnerText.Trim(), out this.includeSpanEndValues))
				{
					this.includeSpanEndValues = BuildSpanEndPropertyFromFactoryDefaultTemplate();
				}

			}

			/// <summary>
			/// Returns the factory IncludeSpanEnd value, or false.
			/// </summary>
			private bool BuildSpanEndPropertyFromFactoryDefaultTemplate()
			{
				bool spanEndValues = false;
				XmlNode spanEndNode =
					otdrProperties.FactoryDefaultProjectSettings.DocumentElement?.SelectSingleNode("OTDR")
								  ?.SelectSingleNode("IncludeSpanEnd");
				if (spanEndNode != null)
				{
					bool.TryParse(spanEndNode.InnerText.Trim(), out spanEndValues);
				}

				return spanEndValues;
			}

			/// <summary>
			/// Reads IncludeSpanStart into includeSpanStartValues; SaveIncludeSpanStartValue writes
			/// the same element.
			/// </summary>
			private void InitSpanStartProperty(XmlNode otdrNode)
			{
				XmlNode spanStartNode = otdrNode.SelectSingleNode("IncludeSpanStart");
				if (spanStartNode == null)
				{
					spanStartNode =
						otdrProperties.FactoryDefaultProjectSettings.DocumentElement?.SelectSingleNode("OTDR")
									  ?.SelectSingleNode("IncludeSpanStart");
				}

				if (spanStartNode != null && !bool.TryParse(spanStartNode.InnerText.Trim(), out this.includeSpanStartValues))
				{
					this.includeSpanStartValues = BuildSpanStartPropertyFromFactoryDefaultTemplate();
				}
			}

			/// <summary>
			/// Returns the factory IncludeSpanStart value, or false.
			/// </summary>
			private bool BuildSpanStartPropertyFromFactoryDefaultTemplate()
			{
				bool spanStartValues = false;
				XmlNode spanStartNode =
					otdrProperties.FactoryDefaultProjectSettings.DocumentElement?.SelectSingleNode("OTDR")
								  ?.SelectSingleNode("IncludeSpanStart");
				if (spanStartNode != null)
				{
					bool.TryParse(spanStartNode.InnerText.Trim(), out spanStartValues);
				}

				return spanStartValues;
			}

			/// <summary>
			/// Reads PulseBaseline as an int, using the current culture. Text such as "12.5" fails
			/// to parse and is replaced by the factory value. If neither file has the element, the
			/// earlier value stays.
			/// </summary>
			private void InitPulseBaselineProperty(XmlNode otdrNode)
			{
				XmlNode pulseBaseLineNode = otdrNode.SelectSingleNode("PulseBaseline");
				if (pulseBaseLineNode == null)
				{
					pulseBaseLineNode =
						otdrProperties.FactoryDefaultProjectSettings.DocumentElement?.SelectSingleNode("OTDR")
									  ?.SelectSingleNode("PulseBaseline");
				}

				if (pulseBaseLineNode != null && !int.TryParse(pulseBaseLineNode.InnerText.Trim(), out this.pulseBaseLine))
				{
					this.pulseBaseLine = BuildPulseBaseLineFromFactoryDefaultTemplate();
				}
			}


			/// <summary>
			/// Returns the factory integer, or 0 when the element is missing or does not parse.
			/// </summary>
			private int BuildPulseBaseLineFromFactoryDefaultTemplate()
			{
				int pulseBaseLine = 0;
				XmlNode pulseBaselineNode =
					otdrProperties.FactoryDefaultProjectSettings.DocumentElement?.SelectSingleNode("OTDR")
								  ?.SelectSingleNode("PulseBaseline");
				if (pulseBaselineNode != null)
				{
					int.TryParse(pulseBaselineNode.InnerText.Trim(), out pulseBaseLine);
				}

				return pulseBaseLine;
			}

			/// <summary>
			/// Chooses between ByPosition and ByNumber. When neither file has the element, the else
			/// branch at the end sets ByPosition. When the element exists but its text is blank,
			/// the factory value is used, and the feature-mode check below is skipped.
			/// </summary>
			private void InitEventMatchingMethodProperty(XmlNode otdrNode)
			{
			
				XmlNode eventMatchingMethodNode = otdrNode.SelectSingleNode("EventMatchingMethod");
				if (eventMatchingMethodNode == null)
				{
					eventMatchingMethodNode =
						otdrProperties.FactoryDefaultProjectSettings.DocumentElement?.SelectSingleNode("OTDR")
									  ?.SelectSingleNode("EventMatchingMethod");
				}

				if (eventMatchingMethodNode != null)
				{
					if (string.IsNullOrEmpty(eventMatchingMethodNode.InnerText.Trim()))
					{
						EventMatchingMethod = BuildEventMatchingMethodFromFactoryDefaultTemplate();
					}
					else
					{
						// Outside the FullState feature mode the stored choice is ignored, and
						// ByPosition is set whatever the project file says.
						if (ServiceRepository.FeatureController.Mode == (int)ProductManagement.FeatureController.FeatureMode.FullState )
						{
							// Only the exact text ByNumber, compared case-sensitively after
							// trimming, selects ByNumber. Any other text, such as "bynumber" or
							// ByPosition, gives ByPosition.
							EventMatchingMethod = eventMatchingMethodNode.InnerText.Trim() ==  LinkViewData.LinkViewData.MatchingType.ByNumber.ToString() 
								? LinkViewData.LinkViewData.MatchingType.ByNumber
								: LinkViewData.LinkViewData.MatchingType.ByPosition;
						}
						else
						{
							EventMatchingMethod = LinkViewData.LinkViewData.MatchingType.ByPosition;
						}
					}
				}
				else
				{
					EventMatchingMethod=LinkViewData.LinkViewData.MatchingType.ByPosition;
				}
			}

			
			/// <summary>
			/// Returns ByPosition unless the factory element's trimmed text is exactly ByNumber.
			/// </summary>
			private LinkViewData.LinkViewData.MatchingType BuildEventMatchingMethodFromFactoryDefaultTemplate()
			{
				LinkViewData.LinkViewData.MatchingType eventMatchingMethodPosition = 
				LinkViewData.LinkViewData.MatchingType.ByPosition;
				XmlNode eventsNode =
					otdrProperties.FactoryDefaultProjectSettings.DocumentElement?.SelectSingleNode("OTDR")
								  ?.SelectSingleNode("EventMatchingMethod");
				if (eventsNode != null)
				{

					eventMatchingMethodPosition = eventsNode.InnerText.Trim() ==  LinkViewData.LinkViewData.MatchingType.ByNumber.ToString() 
						? LinkViewData.LinkViewData.MatchingType.ByNumber
						: LinkViewData.LinkViewData.MatchingType.ByPosition;
				}

				return eventMatchingMethodPosition;
			}

			/// <summary>
			/// Loads the three loopback options: loop length, creation mode, and whether the
			/// original files are kept. They are saved together by SaveLoopbackData.
			/// </summary>
			private void InitDisplayLoopback(XmlNode otdrNode)
			{
				InitDisplayLoopLength(otdrNode);
				InitLoopbackMode(otdrNode);
				InitKeepOriginalFilesLoopback(otdrNode);
			}

			/// <summary>
			/// Reads KeepOriginalFilesInProject with the usual boolean fallback rules.
			/// </summary>
			private void InitKeepOriginalFilesLoopback(XmlNode otdrNode)
			{
				XmlNode keepOriginalFilesLbNode = otdrNode.SelectSingleNode("KeepOriginalFilesInProject");
				if (keepOriginalFilesLbNode == null)
				{
					keepOriginalFilesLbNode = otdrProperties.FactoryDefaultProjectSettings
								  .DocumentElement?.SelectSingleNode("OTDR")
								  ?.SelectSingleNode("KeepOriginalFilesInProject");
				}

				if (keepOriginalFilesLbNode != null && !bool.TryParse(keepOriginalFilesLbNode.InnerText.Trim(), out this.keepOriginalFilesInProject))
				{
					this.keepOriginalFilesInProject = BuildKeepOriginalFilesFromFactoryDefaultTemplate();
				}
			}

			/// <summary>
			/// Returns the factory KeepOriginalFilesInProject value, or false.
			/// </summary>
			private bool BuildKeepOriginalFilesFromFactoryDefaultTemplate()
			{
				bool keepOriginalFiles = false;
				XmlNode keepOriginalFilesFromFactoryDefaultNode =
					otdrProperties.FactoryDefaultProjectSettings.DocumentElement?.SelectSingleNode("OTDR")
								  ?.SelectSingleNode("KeepOriginalFilesInProject");
				if (keepOriginalFilesFromFactoryDefaultNode != null)
				{
					bool.TryParse(keepOriginalFilesFromFactoryDefaultNode.InnerText.Trim(), out keepOriginalFiles);
				}

				return keepOriginalFiles;
			}

			/// <summary>
			/// Parses LoopLength as a double in the current culture; a parse failure goes to the
			/// integer-based factory reader below.
			/// </summary>
			private void InitDisplayLoopLength(XmlNode otdrNode)
			{
				XmlNode loopLengthNode = otdrNode.SelectSingleNode("LoopLength");
				if (loopLengthNode == null)
				{
					loopLengthNode =
						otdrProperties.FactoryDefaultProjectSettings.DocumentElement?.SelectSingleNode("OTDR")
									  ?.SelectSingleNode("LoopLength");
				}

				if (loopLengthNode != null && !double.TryParse(loopLengthNode.InnerText.Trim(), out this.loopLength))
				{
					this.loopLength = BuildLoopLengthFromFactoryDefaultTemplate();
				}
			}

			/// <summary>
			/// Reads the factory text as an int, so factory text such as "2.5" does not parse and
			/// gives 0. The result is widened to double when it is assigned to loopLength.
			/// </summary>
			private int BuildLoopLengthFromFactoryDefaultTemplate()
			{
				int loopLength = 0;
				XmlNode loopLengthNode =
					otdrProperties.FactoryDefaultProjectSettings.DocumentElement?.SelectSingleNode("OTDR")
								  ?.SelectSingleNode("LoopLength");
				if (loopLengthNode != null)
				{
					int.TryParse(loopLengthNode.InnerText.Trim(), out loopLength);
				}

				return (loopLength);
			}

			/// <summary>
			/// Writes through otdrProperties.LoopBackMode instead of its own property. Only
			/// CreateInstance calls the private outer constructor, so that wrapper resolves to this
			/// same object. Exactly "Automatic" after trimming selects Automatic, and any other
			/// text, empty text included, selects Manual. With no element in either file, the mode
			/// stays unchanged.
			/// </summary>
			private void InitLoopbackMode(XmlNode otdrNode)
			{
				XmlNode loopbackModeNode = otdrNode.SelectSingleNode("LoopBackMode");
				if (loopbackModeNode == null)
				{
					loopbackModeNode =
						otdrProperties.FactoryDefaultProjectSettings.DocumentElement?.SelectSingleNode("OTDR")
									  ?.SelectSingleNode("LoopBackMode");
				}

				if (loopbackModeNode != null)
				{
					otdrProperties.LoopBackMode = loopbackModeNode.InnerText.Trim() == "Automatic"
						? LinkViewData.LinkViewData.LoopbackCreationMode.Automatic
						: LinkViewData.LinkViewData.LoopbackCreationMode.Manual;
				}
			}

			#endregion

			#region {Private Data}

			/// <summary>
			/// These initializers give a fresh object the same precisions and UseThresholdsFromFile
			/// value that InitDefaultGeneralSettings sets, before any load happens.
			/// </summary>
			private int distanceAndLengthPrecisionValue = 4;
			private int lossPrecisionValue = 3;
			private int reflectancePrecisionValue = 1;
			private int attenuationPrecisionValue = 3;
			private int oRlPrecisionValue = 2;
			private bool useCalculationThresholdsFromFile = true;

			#endregion
		}

		/// <summary>
		/// Turns the Thresholds XML into ThresholdItem collections keyed by wavelength, and keeps a
		/// single-wavelength default set. The default* fields hold factory values that every
		/// RangeField and Field receives as its default argument, which is why
		/// InitDefaultApplicationThresholdsValues has to run before any item is built. The class is
		/// public so that InitJobValidatorOtdrSettings can return a separate instance.
		/// </summary>
		public class ApplicationThresholds
		{
			#region {Variables}

			/// <summary>
			/// Factory defaults for each threshold type, filled by the SetDefault* methods. When
			/// the factory file lists several wavelengths, the values read last stay in these
			/// fields.
			/// </summary>
			private double defaultSpliceLossFailValue;
			private double defaultSpliceLossWarningValue;
			private bool defaultSpliceLossIsApplyValue;

			private double defaultBidirSpliceLossFailValue;
			private double defaultBidirSpliceLossWarningValue;
			private bool defaultBidirSpliceLossIsApplyValue;

			private double defaultConnectorLossFailValue;
			private double defaultConnectorLossWarningValue;
			private bool defaultConnectorLossIsApplyValue;

			private double defaultSplitterLossFailValue;
			private double defaultSplitterLossWarningValue;
			private bool defaultSplitterLossIsApplyValue;

			private double defaultReflectanceFailValue;
			private double defaultReflectanceWarningValue;
			private bool defaultReflectanceIsApplyValue;

			private double defaultFiberSectionAttenuationFailValue;
			private double defaultFiberSectionAttenuationWarningValue;
			private bool defaultFiberSectionAttenuationIsApplyValue;

			private double defaultMinimumFiberSectionLengthFailValue;
			private double defaultMinimumFiberSectionLengthWarningValue;
			private bool defaultMinimumFiberSectionLengthIsApplyValue;

			private double defaultSpanLossFailValue;
			private double defaultSpanLossWarningValue;
			private bool defaultSpanLossIsApplyValue;

			private double defaultSpanLengthFailValue;
			private double defaultSpanLengthWarningValue;
			private bool defaultSpanLengthIsApplyValue;

			private double defaultSpanOrlFailValue;
			private double defaultSpanOrlWarningValue;
			private bool defaultSpanOrlIsApplyValue;

			/// <summary>
			/// Raw text of the Validate, IncludeSpanStart and IncludeSpanEnd children of
			/// Thresholds. Each stays null until InitThresholdItems meets such a child.
			/// </summary>
			private string jvValidateThresholds;
			private string jvIncludeSpanStart;
			private string jvIncludeSpanEnd;

			#endregion

			#region {Properties}

			/// <summary>
			/// Keyed by the number parsed from each Wavelength element. A wavelength text that does
			/// not parse becomes key 0. Callers get this live dictionary through the outer
			/// ThresholdsList wrapper.
			/// </summary>
			public Dictionary<double, ThresholdItemCollection> ThresholdsList { get; } = new Dictionary<double, ThresholdItemCollection>();

			public ThresholdItemCollection DefaultThresholdCollection { get; set; } = new ThresholdItemCollection();

			/// <summary>
			/// Finds the default item whose Name equals the changed item's name and sets the digit
			/// count on its fail and warning values. The loop runs over a clone, which lets the
			/// live collection be written through its name indexer while the loop is running. The
			/// writes go to the singleton's DefaultThresholdCollection; for the singleton, that is
			/// the same collection being cloned here.
			/// </summary>
			internal void UpdateDefaultThresholdCollectionOnPrecisionChanged(ThresholdItem newThresholdItem, int significantDigit)
			{
				foreach (ThresholdItem defaultThreshold in DefaultThresholdCollection.Clone() as ThresholdItemCollection)
				{
					var isDefaultThresholdInNewthresholdItem = defaultThreshold.Name == newThresholdItem.Name;
					if (!isDefaultThresholdInNewthresholdItem) continue;

					otdrProperties.DefaultThresholdCollection[defaultThreshold.Name].FailValue.SignificantDigit = (ushort)significantDigit;
					otdrProperties.DefaultThresholdCollection[defaultThreshold.Name].WarningValue.SignificantDigit = (ushort)significantDigit;
				}
			}

			/// <summary>
			/// Each Jv property compares the lower-cased text with "true", so "TRUE" reads as true
			/// and "1" as false. The getter throws while the field is still null, so these are only
			/// meaningful after a matching child has been loaded.
			/// </summary>
			public bool JvValidateThresholds => jvValidateThresholds.ToLower() == "true";

			public bool JvIncludeSpanStart => jvIncludeSpanStart.ToLower() == "true";

			public bool JvIncludeSpanEnd => jvIncludeSpanEnd.ToLower() == "true";

			#endregion

			#region {public Methods}


			/// <summary>
			/// The order matters. Clearing the list drops the previous project's thresholds, the
			/// factory defaults must be in place before items capture them, and the default
			/// collection is derived from the list just built. Without an OTDR element in the
			/// project the list stays empty; the factory OTDR is not used here as it is for general
			/// settings.
			/// </summary>
			internal void InitApplicationThresholdsSettings(XmlDocument projectSettings)
			{
				ThresholdsList.Clear();
				InitDefaultApplicationThresholdsValues();
				XmlNode otdrNode = (projectSettings.DocumentElement?.SelectSingleNode("OTDR"));
				if (otdrNode != null)
				{
					InitThresholdItems(otdrNode);
				}

				InitDefaultWaveLengthCollection();
			}

			/// <summary>
			/// Flattens clones of every wavelength's items into one list, in dictionary order. When
			/// no single-wavelength collection exists yet, clones are appended to
			/// DefaultThresholdCollection until it holds ten items, and a clone of the result
			/// becomes SingleWavelengthThresholdCollection. Example: two wavelengths of 11 items
			/// each give 22 flattened items, and the first ten, all from the first wavelength, are
			/// taken, leaving its SpanORL item out. Otherwise DefaultThresholdCollection is rebuilt
			/// from the stored single-wavelength set.
			/// </summary>
			private void InitDefaultWaveLengthCollection()
			{
				var defaultThresholdCollection = new ThresholdItemCollection();
				// Iterating a copy of the dictionary means the loop runs over a fixed snapshot of
				// the keys and collections.
				foreach (var keyValue in new Dictionary<double, ThresholdItemCollection>(otdrProperties.ThresholdsList))
				{
					foreach (var item in keyValue.Value)
					{
						defaultThresholdCollection.Add(item.Clone());
					}
				}

				if (otdrProperties.SingleWavelengthThresholdCollection.Count == 0)
				{
					foreach (var item in defaultThresholdCollection)
					{
						otdrProperties.DefaultThresholdCollection.Add(item.Clone());
						// The count is checked after each Add, so items already in
						// DefaultThresholdCollection count toward the ten, and a collection that
						// already holds more than ten never triggers the break.
						if (10 == otdrProperties.DefaultThresholdCollection.Count)
						{
							break;
						}
					}

					// Once this collection is non-empty it takes priority on every later reload,
					// so the first project loaded fixes the single-wavelength defaults.
					otdrProperties.SingleWavelengthThresholdCollection = otdrProperties.DefaultThresholdCollection.Clone() as ThresholdItemCollection;
				}
				else
				{
					otdrProperties.DefaultThresholdCollection = BuildSingleWavelengthItem();
				}
			}

			/// <summary>
			/// Returns clones of the stored single-wavelength items in a new collection. The
			/// collection is empty when the clone does not cast to ThresholdItemCollection.
			/// </summary>
			private ThresholdItemCollection BuildSingleWavelengthItem()
			{
				var result = new ThresholdItemCollection();
				var singleWavelengthThresholdItem = otdrProperties.SingleWavelengthThresholdCollection.Clone() as ThresholdItemCollection;
				if (singleWavelengthThresholdItem != null)
				{
					foreach (var item in singleWavelengthThresholdItem)
					{
						result.Add(item.Clone());
					}
				}

				return result;
			}

			/// <summary>
			/// Reads default values only from the factory OTDR element. A factory document without
			/// that element leaves every default at 0 or false.
			/// </summary>
			private void InitDefaultApplicationThresholdsValues()
			{
				XmlNode otdrNode = otdrProperties.FactoryDefaultProjectSettings.DocumentElement?.SelectSingleNode("OTDR");
				if (otdrNode != null)
				{
					InitDefaultThresholdValues(otdrNode);
				}
			}

			/// <summary>
			/// Walks every child of the factory Thresholds element and sets the default fields for
			/// each threshold element found. The parsed key is not used, so the defaults do not
			/// depend on wavelength, and the last wavelength read overwrites the earlier ones.
			/// BidirConnectorLoss fills the same fields as ConnectorLoss, so whichever of the two
			/// comes later sets the connector defaults.
			/// </summary>
			private void InitDefaultThresholdValues(XmlNode otdrNode)
			{
				XmlNode thresholds = otdrNode.SelectSingleNode("Thresholds");
				if (thresholds != null)
				{
					foreach (XmlNode wavelengthNode in thresholds.ChildNodes)
					{
						double.TryParse(wavelengthNode.InnerText.Trim(), out var key);
						foreach (XmlNode childNode in wavelengthNode.ChildNodes)
						{
							// Each child is matched through its next sibling, so the first child
							// of a wavelength element is never matched on its own. In the layout
							// SaveThresholds writes, that first child is the text node holding the
							// wavelength number, and every threshold element comes after it.
							XmlNode nextNode = childNode.NextSibling;
							if (nextNode == null) continue;
							switch (nextNode.Name)
							{
								case "SpliceLoss":
									SetDefaultSpliceLossValues(nextNode);
									break;

								case "BidirSpliceLoss":
									SetDefaultBidirSpliceLossValues(nextNode);
									break;

								case "ConnectorLoss":
									SetDefaultConnectorLossValues(nextNode);
									break;

								case "BidirConnectorLoss":
									SetDefaultConnectorLossValues(nextNode);
									break;

								case "SplitterLoss":
									SetDefaultSplitterLossValues(nextNode);
									break;

								case "Reflectance":
									SetDefaultReflectanceValues(nextNode);
									break;

								case "FiberSectionAttenuation":
									SetDefaultFiberSectionAttenuationValues(nextNode);
									break;

								case "MinimumFiberSectionLength":
									SetDefaultMinimumFiberSectionLengthValues(nextNode);
									break;

								case "SpanLoss":
									SetDefaultSpanLossValues(nextNode);
									break;

								case "SpanLength":
									SetDefaultSpanLengthValues(nextNode);
									break;

								case "SpanORL":
									SetDefaultSpanOrlValues(nextNode);
									break;
							}
						}
					}
				}
			}

			/// <summary>
			/// Each SetDefault* method expects Fail, Warning and Apply attributes. The attribute
			/// indexer returns null for a name that is not present, so reading Value then throws. A
			/// value that does not parse leaves 0 or false.
			/// </summary>
			private void SetDefaultSpliceLossValues(XmlNode nextNode)
			{
				if (nextNode.Attributes != null)
				{
					double.TryParse(nextNode.Attributes["Fail"].Value.Trim(),
						out defaultSpliceLossFailValue);
					double.TryParse(nextNode.Attributes["Warning"].Value.Trim(),
						out defaultSpliceLossWarningValue);
					bool.TryParse(nextNode.Attributes["Apply"].Value.Trim(),
						out defaultSpliceLossIsApplyValue);
				}
			}

			private void SetDefaultBidirSpliceLossValues(XmlNode nextNode)
			{
				if (nextNode.Attributes != null)
				{
					double.TryParse(nextNode.Attributes["Fail"].Value.Trim(),
						out defaultBidirSpliceLossFailValue);
					double.TryParse(nextNode.Attributes["Warning"].Value.Trim(),
						out defaultBidirSpliceLossWarningValue);
					bool.TryParse(nextNode.Attributes["Apply"].Value.Trim(),
						out defaultBidirSpliceLossIsApplyValue);
				}
			}

			private void SetDefaultConnectorLossValues(XmlNode nextNode)
			{
				if (nextNode.Attributes != null)
				{
					double.TryParse(nextNode.Attributes["Fail"].Value.Trim(),
						out defaultConnectorLossFailValue);
					double.TryParse(nextNode.Attributes["Warning"].Value.Trim(),
						out defaultConnectorLossWarningValue);
					bool.TryParse(nextNode.Attributes["Apply"].Value.Trim(),
						out defaultConnectorLossIsApplyValue);
				}
			}

			private void SetDefaultSplitterLossValues(XmlNode nextNode)
			{
				if (nextNode.Attributes != null)
				{
					double.TryParse(nextNode.Attributes["Fail"].Value.Trim(),
						out defaultSplitterLossFailValue);
					double.TryParse(nextNode.Attributes["Warning"].Value.Trim(),
						out defaultSplitterLossWarningValue);
					bool.TryParse(nextNode.Attributes["Apply"].Value.Trim(),
						out defaultSplitterLossIsApplyValue);
				}
			}
			
			private void SetDefaultReflectanceValues(XmlNode nextNode)
			{
				if (nextNode.Attributes != null)
				{
					double.TryParse(nextNode.Attributes["Fail"].Value.Trim(),
						out defaultReflectanceFailValue);
					double.TryParse(nextNode.Attributes["Warning"].Value.Trim(),
						out defaultReflectanceWarningValue);
					bool.TryParse(nextNode.Attributes["Apply"].Value.Trim(),
						out defaultReflectanceIsApplyValue);
				}
			}

			private void SetDefaultFiberSectionAttenuationValues(XmlNode nextNode)
			{
				if (nextNode.Attributes != null)
				{
					double.TryParse(nextNode.Attributes["Fail"].Value.Trim(),
						out defaultFiberSectionAttenuationFailValue);
					double.TryParse(nextNode.Attributes["Warning"].Value.Trim(),
						out defaultFiberSectionAttenuationWarningValue);
					bool.TryParse(nextNode.Attributes["Apply"].Value.Trim(),
						out defaultFiberSectionAttenuationIsApplyValue);
				}
			}

			private void SetDefaultMinimumFiberSectionLengthValues(XmlNode nextNode)
			{
				if (nextNode.Attributes != null)
				{
					double.TryParse(nextNode.Attributes["Fail"].Value.Trim(),
						out defaultMinimumFiberSectionLengthFailValue);
					double.TryParse(nextNode.Attributes["Warning"].Value.Trim(),
						out defaultMinimumFiberSectionLengthWarningValue);
					bool.TryParse(nextNode.Attributes["Apply"].Value.Trim(),
						out defaultMinimumFiberSectionLengthIsApplyValue);
				}
			}

			private void SetDefaultSpanLossValues(XmlNode nextNode)
			{
				if (nextNode.Attributes != null)
				{
					double.TryParse(nextNode.Attributes["Fail"].Value.Trim(),
						out defaultSpanLossFailValue);
					double.TryParse(nextNode.Attributes["Warning"].Value.Trim(),
						out defaultSpanLossWarningValue);
					bool.TryParse(nextNode.Attributes["Apply"].Value.Trim(),
						out defaultSpanLossIsApplyValue);
				}
			}

			private void SetDefaultSpanLengthValues(XmlNode nextNode)
			{
				if (nextNode.Attributes != null)
				{
					double.TryParse(nextNode.Attributes["Fail"].Value.Trim(),
						out defaultSpanLengthFailValue);
					double.TryParse(nextNode.Attributes["Warning"].Value.Trim(),
						out defaultSpanLengthWarningValue);
					bool.TryParse(nextNode.Attributes["Apply"].Value.Trim(),
						out defaultSpanLengthIsApplyValue);
				}
			}

			private void SetDefaultSpanOrlValues(XmlNode nextNode)
			{
				if (nextNode.Attributes != null)
				{
					double.TryParse(nextNode.Attributes["Fail"].Value.Trim(),
						out defaultSpanOrlFailValue);
					double.TryParse(nextNode.Attributes["Warning"].Value.Trim(),
						out defaultSpanOrlWarningValue);
					bool.TryParse(nextNode.Attributes["Apply"].Value.Trim(),
						out defaultSpanOrlIsApplyValue);
				}
			}

			/// <summary>
			/// For each Wavelength child, builds a collection in a fixed order of up to eleven
			/// items: uni- and bidirectional splice loss, uni- and bidirectional connector loss,
			/// splitter loss, reflectance, fiber section attenuation, minimum fiber section length,
			/// span loss, span length and span ORL. A type missing under the project wavelength is
			/// taken from the factory wavelength with the same number; if both lack it, the item is
			/// left out. The first collection for a wavelength is kept.
			/// </summary>
			internal void InitThresholdItems(XmlNode otdrNode)
			{
				XmlNode thresholds = otdrNode.SelectSingleNode("Thresholds");
				// The factory fallback applies only when the project has no Thresholds element at
				// all. A Thresholds element with no Wavelength children gives an empty list.
				if (thresholds == null)
				{
					thresholds = otdrProperties.FactoryDefaultProjectSettings.DocumentElement?.SelectSingleNode("OTDR")
					                           ?.SelectSingleNode("Thresholds");
				}

				if (thresholds != null)
				{
					foreach (XmlNode wavelengthNode in thresholds.ChildNodes)
					{
						if (wavelengthNode.Name == "Wavelength")
						{
							var item = new ThresholdItemCollection();
							// InnerText joins all descendant text. The threshold children carry
							// only attributes, so the result is the wavelength number alone. The
							// number is parsed in the current culture, as SaveThresholds writes
							// it, and text that does not parse gives key 0.
							double.TryParse(wavelengthNode.InnerText.Trim(), out var key);
							double failValue;
							double warningValue;
							RangeField rangeFailValue;
							RangeField rangeWarningValue;
							bool isApply;
							Field fieldIsApply;


							// Init Splice Loss Node
							XmlNode spliceLossNode = GetNode("SpliceLoss", wavelengthNode);
							if (spliceLossNode == null)
							{
								spliceLossNode = GetNodeFromFactory(key, "SpliceLoss");
							}

							if (spliceLossNode != null)
							{
								// The out variables are shared by all eleven blocks, and every
								// ParseThresholdNode call assigns them again. A value that does
								// not parse is completed from the factory for this same
								// wavelength.
								ParseThresholdNode(spliceLossNode, out failValue, out warningValue, out isApply, key);
								InitSpliceLossFields(failValue, warningValue, isApply, out rangeFailValue,
									out rangeWarningValue, out fieldIsApply);
								var spliceLossItem = new ThresholdItem(Resource.UniDirSpliceLoss, string.Empty,
									fieldIsApply,
									rangeFailValue, rangeWarningValue, key);
								item.Add(spliceLossItem);
							}


							// Init BiDir Splice Loss Node
							XmlNode bidirSpliceLossNode = GetNode("BidirSpliceLoss", wavelengthNode);
							if (bidirSpliceLossNode == null)
							{
								bidirSpliceLossNode = GetNodeFromFactory(key, "BidirSpliceLoss");
							}

							if (bidirSpliceLossNode != null)
							{
								// The bidirectional splice item has its own value range,
								// ValueRange.BidirSpliceLossRange, and its own factory defaults.
								ParseThresholdNode(bidirSpliceLossNode, out failValue, out warningValue, out isApply,key);
								InitBidirSpliceLossFields(failValue, warningValue, isApply, out rangeFailValue,
									out rangeWarningValue, out fieldIsApply);
								var bidirSpliceLossItem = new ThresholdItem(Resource.BidirSpliceLoss, string.Empty,
									fieldIsApply,
									rangeFailValue, rangeWarningValue, key);
								item.Add(bidirSpliceLossItem);
							}


							// Init Uni Connector Loss Node
							XmlNode uniConnectorLossNode = GetNode("ConnectorLoss", wavelengthNode);
							if (uniConnectorLossNode == null)
							{
								uniConnectorLossNode = GetNodeFromFactory(key, "ConnectorLoss");
							}

							if (uniConnectorLossNode != null)
							{
								ParseThresholdNode(uniConnectorLossNode, out failValue, out warningValue, out isApply, key);
								InitConnectorLossFields(failValue, warningValue, isApply, out rangeFailValue,
									out rangeWarningValue, out fieldIsApply);
								var uniConnectorLossItem = new ThresholdItem(Resource.UniDirConnectorLoss,
									string.Empty, fieldIsApply, rangeFailValue,
									rangeWarningValue, key);
								item.Add(uniConnectorLossItem);
							}


							// Init BiDir Connector Loss Node
							XmlNode bidirConnectorLossNode = GetNode("BidirConnectorLoss", wavelengthNode);
							if (bidirConnectorLossNode == null)
							{
								bidirConnectorLossNode = GetNodeFromFactory(key, "BidirConnectorLoss");
							}

							if (bidirConnectorLossNode != null)
							{
								ParseThresholdNode(bidirConnectorLossNode, out failValue, out warningValue, out isApply, key);
								// The bidirectional connector item reuses the unidirectional
								// builder, so it shares the ConnectorLoss value range and default
								// values.
								InitConnectorLossFields(failValue, warningValue, isApply, out rangeFailValue,
									out rangeWarningValue, out fieldIsApply);
								var bidirConnectorLossItem = new ThresholdItem(Resource.BidirConnectorLoss,
									string.Empty, fieldIsApply, rangeFailValue,
									rangeWarningValue, key);
								item.Add(bidirConnectorLossItem);
							}


							// Init Splitter Loss Node
							XmlNode splitterLossNode = GetNode("SplitterLoss", wavelengthNode);
							if (splitterLossNode == null)
							{
								splitterLossNode = GetNodeFromFactory(key, "SplitterLoss");
							}

							if (splitterLossNode != null)
							{
								// Splitter loss is in dB and uses the loss digit count, like the
								// other loss types.
								ParseThresholdNode(splitterLossNode, out failValue, out warningValue, out isApply, key);
								InitSplitterLossFields(failValue, warningValue, isApply, out rangeFailValue,
									out rangeWarningValue, out fieldIsApply);
								var splitterLossItem = new ThresholdItem(Resource.SplitterLoss, string.Empty,
									fieldIsApply,
									rangeFailValue, rangeWarningValue, key);
								item.Add(splitterLossItem);
							}


							// Init Reflectance Node
							XmlNode reflactanceNode = GetNode("Reflectance", wavelengthNode);
							if (reflactanceNode == null)
							{
								reflactanceNode = GetNodeFromFactory(key, "Reflectance");
							}

							if (reflactanceNode != null)
							{
								// The local variable keeps the spelling reflactanceNode, while the
								// element name is Reflectance. The item is built with the
								// reflectance digit count.
								ParseThresholdNode(reflactanceNode, out failValue, out warningValue, out isApply, key);
								InitReflectanceFields(failValue, warningValue, isApply, out rangeFailValue,
									out rangeWarningValue, out fieldIsApply);
								var reflectanceItem = new ThresholdItem(Resource.ReflectanceThreshold, string.Empty,
									fieldIsApply,
									rangeFailValue, rangeWarningValue, key);
								item.Add(reflectanceItem);
							}

							// Init Fiber Section ATtenuation Node
							XmlNode fiberSectionAttenuationNode = GetNode("FiberSectionAttenuation", wavelengthNode);
							if (fiberSectionAttenuationNode == null)
							{
								fiberSectionAttenuationNode = GetNodeFromFactory(key, "FiberSectionAttenuation");
							}

							if (fiberSectionAttenuationNode != null)
							{
								// Fiber section attenuation is expressed in dB/km and uses the
								// attenuation digit count.
								ParseThresholdNode(fiberSectionAttenuationNode, out failValue, out warningValue, out isApply, key);
								InitFiberAttenuation(failValue, warningValue, isApply, out rangeFailValue,
									out rangeWarningValue, out fieldIsApply);
								var fiberSectionAttenuationItem = new ThresholdItem(Resource.FiberSectionAttenuation,
									string.Empty, fieldIsApply, rangeFailValue,
									rangeWarningValue, key);
								item.Add(fiberSectionAttenuationItem);
							}

							// Init Minimum Fiber Section Length Node
							XmlNode minimumFiberSectionLengthNode = GetNode("MinimumFiberSectionLength", wavelengthNode);
							if (minimumFiberSectionLengthNode == null)
							{
								minimumFiberSectionLengthNode = GetNodeFromFactory(key, "MinimumFiberSectionLength");
							}

							if (minimumFiberSectionLengthNode != null)
							{
								ParseThresholdNode(minimumFiberSectionLengthNode, out failValue, out warningValue, out isApply, key);
								InitMinimumFiberSectionLengthFields(failValue, warningValue, isApply, out rangeFailValue,
									out rangeWarningValue, out fieldIsApply);
								// Uses the LessThenEqual comparator and is hidden from the grid.
								// The item still stays in the collection and is saved with the
								// others.
								var minimumFiberSectionLengthItem = new ThresholdItem(Resource.MinimumFiberSectionLength, string.Empty,
									fieldIsApply,
									rangeFailValue, rangeWarningValue, key, ThresholdComparator.LessThenEqual) { DisplayInGrid = false };

								item.Add(minimumFiberSectionLengthItem);
							}


							// Init Span Loss Node
							XmlNode spanLossNode = GetNode("SpanLoss", wavelengthNode);
							if (spanLossNode == null)
							{
								spanLossNode = GetNodeFromFactory(key, "SpanLoss");
							}

							if (spanLossNode != null)
							{
								// Span loss uses the loss digit count and the default comparator
								// of the ThresholdItem constructor.
								ParseThresholdNode(spanLossNode, out failValue, out warningValue, out isApply, key);
								InitSpanLossFields(failValue, warningValue, isApply, out rangeFailValue,
									out rangeWarningValue, out fieldIsApply);
								var spanLossItem = new ThresholdItem(Resource.SpanLoss, string.Empty, fieldIsApply,
									rangeFailValue, rangeWarningValue, key);
								item.Add(spanLossItem);
							}


							// Init Span Length Node
							XmlNode spanLengthNode = GetNode("SpanLength", wavelengthNode);
							if (spanLengthNode == null)
							{
								spanLengthNode = GetNodeFromFactory(key, "SpanLength");
							}

							if (spanLengthNode != null)
							{
								// Span length is converted from km into the application distance
								// unit and compared with LessThenEqual.
								ParseThresholdNode(spanLengthNode, out failValue, out warningValue, out isApply, key);
								InitSpanLengthFields(failValue, warningValue, isApply, out rangeFailValue,
									out rangeWarningValue, out fieldIsApply);
								var spanLengthItem = new ThresholdItem(Resource.SpanLength, string.Empty, fieldIsApply,
									rangeFailValue, rangeWarningValue, key, ThresholdComparator.LessThenEqual);
								item.Add(spanLengthItem);
							}


							// Init Span Orl Node
							XmlNode spanOrlNode = GetNode("SpanORL", wavelengthNode);
							if (spanOrlNode == null)
							{
								spanOrlNode = GetNodeFromFactory(key, "SpanORL");
							}

							if (spanOrlNode != null)
							{
								// Span ORL is compared with LessThenEqual and uses the ORL digit
								// count.
								ParseThresholdNode(spanOrlNode, out failValue, out warningValue, out isApply, key);
								InitSpanOrlFields(failValue, warningValue, isApply, out rangeFailValue,
									out rangeWarningValue, out fieldIsApply);
								var spanOrlItem = new ThresholdItem(Resource.SpanORL, string.Empty, fieldIsApply,
									rangeFailValue, rangeWarningValue, key, ThresholdComparator.LessThenEqual);
								item.Add(spanOrlItem);
							}

							// A repeated wavelength number keeps the collection built first, and
							// the later one is dropped.
							if (!ThresholdsList.ContainsKey(key))
							{
								ThresholdsList.Add(key, item);
							}
						}else if (wavelengthNode.Name == "Validate")
						{
							// These settings appear as siblings of the Wavelength elements and are
							// stored as raw text for the Jv properties.
							jvValidateThresholds = wavelengthNode.InnerText.Trim();
						}
						else if (wavelengthNode.Name == "IncludeSpanStart")
						{
							jvIncludeSpanStart = wavelengthNode.InnerText.Trim();
						}
						else if (wavelengthNode.Name == "IncludeSpanEnd")
						{
							jvIncludeSpanEnd = wavelengthNode.InnerText.Trim();
						}
					}
				}
			}

			/// <summary>
			/// Scans the factory wavelength elements for one whose number equals the requested
			/// wavelength exactly, then looks for the named child in it. The scan stops at the
			/// first hit. It returns null when the factory has no Thresholds element, no matching
			/// wavelength, or no such child. Both sides come from parsing wavelength text, so 1550
			/// matches 1550.
			/// </summary>
			private static XmlNode GetNodeFromFactory(double wavelength, string thresholdName)
			{
				XmlNode nodeFromFactory = null;
				XmlNode thresholds =
					otdrProperties.FactoryDefaultProjectSettings.DocumentElement?.SelectSingleNode("OTDR")
								  ?.SelectSingleNode("Thresholds");
				if (thresholds != null)
				{
					foreach (XmlNode wavelengthNode in thresholds.ChildNodes)
					{
						double.TryParse(wavelengthNode.InnerText.Trim(), out var key);
						if (wavelength == key)
						{
							nodeFromFactory = GetNode(thresholdName, wavelengthNode);
						}

						if (nodeFromFactory != null)
						{
							break;
						}
					}
				}

				return nodeFromFactory;
			}

			/// <summary>
			/// Returns the first child named thresholdName that has a preceding sibling, or null.
			/// Example: for a Wavelength element holding "1310", a SpliceLoss element and a
			/// SpanLoss element, the loop visits the text node first, and its next sibling
			/// SpliceLoss matches a request for SpliceLoss.
			/// </summary>
			private static XmlNode GetNode(string thresholdName, XmlNode childNode1)
			{
				XmlNode nodeToFind = null;
				foreach (XmlNode node in childNode1.ChildNodes)
				{
					XmlNode nextNode = node.NextSibling;
					if (nextNode != null && nextNode.Name == thresholdName)
					{
						nodeToFind = nextNode;
						break;
					}
				}

				return nodeToFind;
			}

			/// <summary>
			/// Builds fail and warning RangeFields in dB with the ORL digit count, the fixed
			/// SpanOrlRange limits and the factory defaults, plus the Apply Field with its default.
			/// </summary>
			private void InitSpanOrlFields(double failValue, double warningValue, bool isApply, out RangeField rangeFailValue,
				out RangeField rangeWarningValue, out Field fieldIsApply)
			{
				rangeFailValue = new RangeField(string.Empty, string.Empty, failValue, "dB", (ushort)otdrProperties.OrlPrecisionValue,
					ValueRange.SpanOrlRange.MinimumFailValue, ValueRange.SpanOrlRange.MaximumFailValue, defaultSpanOrlFailValue);
				rangeWarningValue = new RangeField(string.Empty, string.Empty, warningValue, "dB", (ushort)otdrProperties.OrlPrecisionValue,
					ValueRange.SpanOrlRange.MinimumWarningValue, ValueRange.SpanOrlRange.MaximumWarningValue, defaultSpanOrlWarningValue);
				fieldIsApply = new Field(string.Empty, isApply, defaultSpanOrlIsApplyValue);
			}

			/// <summary>
			/// Distances are stored in km in XML and shown in the application's distance unit. The
			/// values and all four range limits go through Convert.ToUnit from Unit.km to
			/// ApplicationSetting.DistanceUnit, and the unit's enum name becomes the field's unit
			/// text. GetNodeValues converts back to km when saving. Reassigning the parameters only
			/// affects this call.
			/// </summary>
			private void InitSpanLengthFields(double failValue, double warningValue, bool isApply,
				out RangeField rangeFailValue, out RangeField rangeWarningValue,
				out Field fieldIsApply)
			{
				var distanceUnit = ServiceRepository.ApplicationSetting.DistanceUnit.ToString();
				failValue = Convert.ToUnit(failValue, (int)Unit.km, (int)ServiceRepository.ApplicationSetting.DistanceUnit);
				warningValue = Convert.ToUnit(warningValue, (int)Unit.km, (int)ServiceRepository.ApplicationSetting.DistanceUnit);

				var maxFailValue = Convert.ToUnit(ValueRange.SpanLengthRange.MaximumFailValue,
					(int)Unit.km, (int)ServiceRepository.ApplicationSetting.DistanceUnit);
				var maxWarningValue = Convert.ToUnit(ValueRange.SpanLengthRange.MaximumWarningValue,
					(int)Unit.km, (int)ServiceRepository.ApplicationSetting.DistanceUnit);
				var minFailValue = Convert.ToUnit(ValueRange.SpanLengthRange.MinimumFailValue,
					(int)Unit.km, (int)ServiceRepository.ApplicationSetting.DistanceUnit);
				var minWarningValue = Convert.ToUnit(ValueRange.SpanLengthRange.MinimumWarningValue,
					(int)Unit.km, (int)ServiceRepository.ApplicationSetting.DistanceUnit);


				rangeFailValue = new RangeField(string.Empty, string.Empty, failValue, distanceUnit,
					(ushort)otdrProperties.DistanceAndLengthPrecisionValue, minFailValue,
					maxFailValue, defaultSpanLengthFailValue);
				rangeWarningValue = new RangeField(string.Empty, string.Empty, warningValue, distanceUnit,
					(ushort)otdrProperties.DistanceAndLengthPrecisionValue, minWarningValue, maxWarningValue, defaultSpanLengthWarningValue);
				fieldIsApply = new Field(string.Empty, isApply, defaultSpanLengthIsApplyValue);
			}

			/// <summary>
			/// Same km conversion as span length, with the MinimumFiberSectionLengthRange limits;
			/// the distance digit count applies to both values.
			/// </summary>
			private void InitMinimumFiberSectionLengthFields(double failValue, double warningValue, bool isApply,
				out RangeField rangeFailValue, out RangeField rangeWarningValue,
				out Field fieldIsApply)
			{
				var distanceUnit = ServiceRepository.ApplicationSetting.DistanceUnit.ToString();
				failValue = Convert.ToUnit(failValue, (int)Unit.km, (int)ServiceRepository.ApplicationSetting.DistanceUnit);
				warningValue = Convert.ToUnit(warningValue, (int)Unit.km, (int)ServiceRepository.ApplicationSetting.DistanceUnit);

				var maxFailValue = Convert.ToUnit(ValueRange.MinimumFiberSectionLengthRange.MaximumFailValue,
					(int)Unit.km, (int)ServiceRepository.ApplicationSetting.DistanceUnit);
				var maxWarningValue = Convert.ToUnit(ValueRange.MinimumFiberSectionLengthRange.MaximumWarningValue,
					(int)Unit.km, (int)ServiceRepository.ApplicationSetting.DistanceUnit);
				var minFailValue = Convert.ToUnit(ValueRange.MinimumFiberSectionLengthRange.MinimumFailValue,
					(int)Unit.km, (int)ServiceRepository.ApplicationSetting.DistanceUnit);
				var minWarningValue = Convert.ToUnit(ValueRange.MinimumFiberSectionLengthRange.MinimumWarningValue,
					(int)Unit.km, (int)ServiceRepository.ApplicationSetting.DistanceUnit);

				rangeFailValue = new RangeField(string.Empty, string.Empty, failValue, distanceUnit,
					(ushort)otdrProperties.DistanceAndLengthPrecisionValue, minFailValue,
					maxFailValue, defaultMinimumFiberSectionLengthFailValue);
				rangeWarningValue = new RangeField(string.Empty, string.Empty, warningValue, distanceUnit,
					(ushort)otdrProperties.DistanceAndLengthPrecisionValue, minWarningValue, maxWarningValue, defaultMinimumFiberSectionLengthWarningValue);
				fieldIsApply = new Field(string.Empty, isApply, defaultMinimumFiberSectionLengthIsApplyValue);
			}

			/// <summary>
			/// Span loss fields are in dB, with the loss digit count and the SpanLossRange limits.
			/// </summary>
			private void InitSpanLossFields(double failValue, double warningValue, bool isApply,
				out RangeField rangeFailValue, out RangeField rangeWarningValue,
				out Field fieldIsApply)
			{
				rangeFailValue = new RangeField(string.Empty, string.Empty, failValue, "dB", (ushort)otdrProperties.LossPrecisionValue,
					ValueRange.SpanLossRange.MinimumFailValue,
					ValueRange.SpanLossRange.MaximumFailValue, defaultSpanLossFailValue);
				rangeWarningValue = new RangeField(string.Empty, string.Empty, warningValue, "dB", (ushort)otdrProperties.LossPrecisionValue,
					ValueRange.SpanLossRange.MinimumWarningValue, ValueRange.SpanLossRange.MaximumWarningValue, defaultSpanLossWarningValue);
				fieldIsApply = new Field(string.Empty, isApply, defaultSpanLossIsApplyValue);
			}

			/// <summary>
			/// Attenuation fields carry the unit text dB/km and the attenuation digit count.
			/// </summary>
			private void InitFiberAttenuation(double failValue, double warningValue, bool isApply,
				out RangeField rangeFailValue, out RangeField rangeWarningValue,
				out Field fieldIsApply)
			{
				rangeFailValue = new RangeField(string.Empty, string.Empty, failValue,
					"dB/km", (ushort)otdrProperties.AttenuationPrecisionValue,
					ValueRange.FiberSectionAttenuationRange.MinimumFailValue, ValueRange.FiberSectionAttenuationRange.MaximumFailValue,
					defaultFiberSectionAttenuationFailValue);
				rangeWarningValue = new RangeField(string.Empty, string.Empty, warningValue, "dB/km", (ushort)otdrProperties.AttenuationPrecisionValue,
					ValueRange.FiberSectionAttenuationRange.MinimumWarningValue, ValueRange.FiberSectionAttenuationRange.MaximumWarningValue, defaultFiberSectionAttenuationWarningValue);
				fieldIsApply = new Field(string.Empty, isApply, defaultFiberSectionAttenuationIsApplyValue);
			}

			/// <summary>
			/// Reflectance fields are in dB, with the reflectance digit count.
			/// </summary>
			private void InitReflectanceFields(double failValue, double warningValue, bool isApply,
				out RangeField rangeFailValue, out RangeField rangeWarningValue,
				out Field fieldIsApply)
			{
				rangeFailValue = new RangeField(string.Empty, string.Empty, failValue, "dB",
					(ushort)otdrProperties.ReflectancePrecisionValue,
					ValueRange.ReflectanceRange.MinimumFailValue, ValueRange.ReflectanceRange.MaximumFailValue, defaultReflectanceFailValue);
				rangeWarningValue = new RangeField(string.Empty, string.Empty, warningValue, "dB", (ushort)otdrProperties.ReflectancePrecisionValue,
					ValueRange.ReflectanceRange.MinimumWarningValue, ValueRange.ReflectanceRange.MaximumWarningValue, defaultReflectanceWarningValue);
				fieldIsApply = new Field(string.Empty, isApply, defaultReflectanceIsApplyValue);
			}

			/// <summary>
			/// Shared by the unidirectional and bidirectional connector items, so both get the
			/// ConnectorLossRange limits and the same defaults.
			/// </summary>
			private void InitConnectorLossFields(double failValue, double warningValue, bool isApply,
				out RangeField rangeFailValue, out RangeField rangeWarningValue,
				out Field fieldIsApply)
			{
				rangeFailValue = new RangeField(string.Empty, string.Empty, failValue, "dB",
					(ushort)otdrProperties.LossPrecisionValue,
					ValueRange.ConnectorLossRange.MinimumFailValue, ValueRange.ConnectorLossRange.MaximumFailValue,
					defaultConnectorLossFailValue);
				rangeWarningValue = new RangeField(string.Empty, string.Empty, warningValue, "dB", (ushort)otdrProperties.LossPrecisionValue,
					ValueRange.ConnectorLossRange.MinimumWarningValue, ValueRange.ConnectorLossRange.MaximumWarningValue,
					defaultConnectorLossWarningValue);
				fieldIsApply = new Field(string.Empty, isApply, defaultConnectorLossIsApplyValue);
			}

			/// <summary>
			/// Splitter loss fields are in dB, with the loss digit count and the SplitterLossRange
			/// limits.
			/// </summary>
			private void InitSplitterLossFields(double failValue, double warningValue, bool isApply,
				out RangeField rangeFailValue, out RangeField rangeWarningValue,
				out Field fieldIsApply)
			{
				rangeFailValue = new RangeField(string.Empty, string.Empty, failValue, "dB",
					(ushort)otdrProperties.LossPrecisionValue,
					ValueRange.SplitterLossRange.MinimumFailValue,
					ValueRange.SplitterLossRange.MaximumFailValue, defaultSplitterLossFailValue);
				rangeWarningValue = new RangeField(string.Empty, string.Empty, warningValue, "dB", (ushort)otdrProperties.LossPrecisionValue,
					ValueRange.SplitterLossRange.MinimumWarningValue,
					ValueRange.SplitterLossRange.MaximumWarningValue, defaultSplitterLossWarningValue);
				fieldIsApply = new Field(string.Empty, isApply, defaultSplitterLossIsApplyValue);
			}

			/// <summary>
			/// Unidirectional splice loss fields are in dB, with the SpliceLossRange limits.
			/// </summary>
			private void InitSpliceLossFields(double failValue, double warningValue, bool isApply,
				out RangeField rangeFailValue, out RangeField rangeWarningValue,
				out Field fieldIsApply)
			{
				rangeFailValue = new RangeField(string.Empty, string.Empty, failValue, "dB", (ushort)otdrProperties.LossPrecisionValue,
					ValueRange.SpliceLossRange.MinimumFailValue,
					ValueRange.SpliceLossRange.MaximumFailValue, defaultSpliceLossFailValue);
				rangeWarningValue = new RangeField(string.Empty, string.Empty, warningValue, "dB", (ushort)otdrProperties.LossPrecisionValue,
					ValueRange.SpliceLossRange.MinimumWarningValue, ValueRange.SpliceLossRange.MaximumWarningValue,
					defaultSpliceLossWarningValue);
				fieldIsApply = new Field(string.Empty, isApply, defaultSpliceLossIsApplyValue);
			}

			/// <summary>
			/// Bidirectional splice loss fields are in dB, with the BidirSpliceLossRange limits and
			/// defaults.
			/// </summary>
			private void InitBidirSpliceLossFields(double failValue, double warningValue, bool isApply,
				out RangeField rangeFailValue, out RangeField rangeWarningValue,
				out Field fieldIsApply)
			{
				rangeFailValue = new RangeField(string.Empty, string.Empty, failValue, "dB",
					(ushort)otdrProperties.LossPrecisionValue,
					ValueRange.BidirSpliceLossRange.MinimumFailValue,
					ValueRange.BidirSpliceLossRange.MaximumFailValue, defaultBidirSpliceLossFailValue);
				rangeWarningValue = new RangeField(string.Empty, string.Empty, warningValue, "dB",
					(ushort)otdrProperties.LossPrecisionValue, ValueRange.BidirSpliceLossRange.MinimumWarningValue,
					ValueRange.BidirSpliceLossRange.MaximumWarningValue, defaultBidirSpliceLossWarningValue);
				fieldIsApply = new Field(string.Empty, isApply, defaultBidirSpliceLossIsApplyValue);
			}


			/// <summary>
			/// Starts from NaN, NaN and false, which are returned unchanged when the node has no
			/// attribute collection. Each attribute that fails to parse is looked up separately in
			/// the factory file under the same wavelength and element name, so a bad Fail does not
			/// disturb a good Warning. Example: Fail "abc", Warning "0.3" and Apply "true" keep 0.3
			/// and true, and Fail comes from the factory, or is 0 when the factory has no match.
			/// </summary>
			private void ParseThresholdNode(XmlNode nextNode,
				out double failValue, out double warningValue, out bool isApply, double wavelength)
			{
				failValue = double.NaN;
				warningValue = double.NaN;
				isApply = false;
				if (nextNode.Attributes != null)
				{
					bool isFailParsed = double.TryParse(nextNode.Attributes["Fail"].Value.Trim(), out failValue);
					bool isWarningParsed = double.TryParse(nextNode.Attributes["Warning"].Value.Trim(), out warningValue);
					bool isIsApplyParsed = bool.TryParse(nextNode.Attributes["Apply"].Value.Trim(),
						out isApply);

					if (!isFailParsed)
					{
						 failValue = BuildValueFromDefaultTemplate(nextNode,wavelength, "Fail");
					}

					if (!isWarningParsed)
					{
						 warningValue = BuildValueFromDefaultTemplate(nextNode, wavelength, "Warning");
					}

					if (!isIsApplyParsed)
					{
						isApply = BuildIsApplyValueFromDefaultTemplate(nextNode, wavelength);
					}
				}
			}

			/// <summary>
			/// Scans every factory wavelength. Within the one whose number equals wavelength, it
			/// finds the first child with the same element name, again through the next sibling,
			/// and reads its Apply. The break only ends the inner loop, so later wavelengths are
			/// still scanned, and a second factory entry with the same number would overwrite the
			/// result. It returns false when nothing matches.
			/// </summary>
			private bool BuildIsApplyValueFromDefaultTemplate(XmlNode thresholdItemNode,double wavelength)
			{
				bool isApply=false;
				var defaultTemplateThresholdsNode 
					=otdrProperties.FactoryDefaultProjectSettings.DocumentElement?.SelectSingleNode("OTDR")
						?.SelectSingleNode("Thresholds");
				if (defaultTemplateThresholdsNode != null)
				{
					foreach (XmlNode wavelengthNode in defaultTemplateThresholdsNode.ChildNodes)
					{
						double.TryParse(wavelengthNode.InnerText.Trim(), out var key);

						foreach (XmlNode thresholdNode in wavelengthNode.ChildNodes)
						{
							var nextNode = thresholdNode.NextSibling;
							if (wavelength == key)
							{
								if (nextNode?.Name == thresholdItemNode.Name)
								{
									if (nextNode.Attributes != null)
									{
										bool.TryParse(nextNode.Attributes["Apply"].Value.Trim(), out isApply);
									}

									break;
								}
							}
						}
					}
				}

				return isApply;
		}

			/// <summary>
			/// Uses the same search to read a numeric attribute: the name "Fail" reads Fail, and
			/// any other name reads Warning. It returns 0 when nothing matches or when the text
			/// does not parse.
			/// </summary>
			private double BuildValueFromDefaultTemplate(XmlNode thresholdItemNode,double wavelength,string attribute)
			{
				double value=0;
				var defaultTemplateThresholdsNode 
					=otdrProperties.FactoryDefaultProjectSettings.DocumentElement?.SelectSingleNode("OTDR")
						?.SelectSingleNode("Thresholds");
				if (defaultTemplateThresholdsNode != null)
				{
					foreach (XmlNode wavelengthNode in defaultTemplateThresholdsNode.ChildNodes)
					{
						double.TryParse(wavelengthNode.InnerText.Trim(), out var key);

						foreach (XmlNode thresholdNode in wavelengthNode.ChildNodes)
						{
							var nextNode = thresholdNode.NextSibling;
							if (wavelength == key)
							{
								if (nextNode?.Name == thresholdItemNode.Name && nextNode.Attributes != null)
								{
									if (attribute == "Fail")
									{
										double.TryParse(nextNode.Attributes["Fail"].Value.Trim(), out value);
									}
									else
									{
										double.TryParse(nextNode.Attributes["Warning"].Value.Trim(), out value);
									}

									break;
								}
							}
						}
					}
				}

				return value;
			}

			/// <summary>
			/// Runs after the application distance unit changes. It snapshots clones of every
			/// wavelength item, which leaves the live collections free to be edited during the
			/// loop, and rebuilds only the span length and minimum fiber section length items. The
			/// old unit is taken from each item's stored unit text. The values are converted from
			/// that unit into the new one, and the range limits are computed again from km. Other
			/// threshold types keep their values unchanged.
			/// </summary>
			internal void UpdateThresholdsForDistanceUnitChanged()
			{
				var oldThresholds = new ThresholdItemCollection();
				foreach (var keyValue in otdrProperties.ThresholdsList)
				{
					foreach (var threshold in keyValue.Value)
					{
						oldThresholds.Add(threshold.Clone());
					}
				}

				foreach (ThresholdItem oldThreshold in oldThresholds)
				{
					if (oldThreshold.WaveLength.HasValue)
					{
						if (oldThreshold.Name == Resource.SpanLength)
						{
							Unit newUnit = ServiceRepository.ApplicationSetting.DistanceUnit;
							var unitName = newUnit.ToString();

							// The item's current unit text is mapped back to a Unit. Both the fail
							// and the warning values are converted from the fail value's unit.
							var oldFailValueUnit = FindOldDistanceUnit(oldThreshold.FailValue.Unit);
							var newFailMin = Convert.ToUnit(ValueRange.SpanLengthRange.MinimumFailValue,
								(int)Unit.km, (int)ServiceRepository.ApplicationSetting.DistanceUnit);
							var newFailMax = Convert.ToUnit(ValueRange.SpanLengthRange.MaximumFailValue,
								(int)Unit.km, (int)ServiceRepository.ApplicationSetting.DistanceUnit);
							var newWarningMin = Convert.ToUnit(ValueRange.SpanLengthRange.MinimumWarningValue,
								(int)Unit.km, (int)ServiceRepository.ApplicationSetting.DistanceUnit);
							var newWarningMax = Convert.ToUnit(ValueRange.SpanLengthRange.MaximumWarningValue,
								(int)Unit.km, (int)ServiceRepository.ApplicationSetting.DistanceUnit);

							// The value is read back by formatting it and parsing the text in the
							// current culture, so this branch expects a non-null value.
							var oldFailValue = Convert.ToUnit(double.Parse(oldThreshold.FailValue.Value.ToString()),
								(int)oldFailValueUnit, (int)ServiceRepository.ApplicationSetting.DistanceUnit);
							var oldWarningValue = Convert.ToUnit(double.Parse(oldThreshold.WarningValue.Value.ToString()),
								(int)oldFailValueUnit, (int)ServiceRepository.ApplicationSetting.DistanceUnit);

							var rangeFailField = new RangeField(string.Empty, string.Empty, oldFailValue,
								unitName, (ushort)otdrProperties.DistanceAndLengthPrecisionValue, newFailMin,
								newFailMax, defaultSpanLengthFailValue);
							var rangeWarningField = new RangeField(string.Empty, string.Empty, oldWarningValue,
								unitName, (ushort)otdrProperties.DistanceAndLengthPrecisionValue, newWarningMin,
								newWarningMax, defaultSpanLengthWarningValue);
							var spanLengthIsApplyField = new Field(string.Empty, oldThreshold.IsApply.Value,
								defaultSpanLengthIsApplyValue);
							var spanLengthUpdatedThreshold = new ThresholdItem(Resource.SpanLength, string.Empty,
								spanLengthIsApplyField, rangeFailField, rangeWarningField, oldThreshold.WaveLength,
								ThresholdComparator.LessThenEqual);

							// When the wavelength is no longer a key, only
							// DefaultThresholdCollection is updated. In a match, only the
							// FailValue and WarningValue fields are replaced, and the item's Apply
							// field stays as it was.
							if (otdrProperties.ThresholdsList.ContainsKey((double)(oldThreshold.WaveLength.Value)))
							{
								foreach (ThresholdItem wavelengthThresholdItem in otdrProperties.ThresholdsList[
									(double)(oldThreshold.WaveLength.Value)])
								{
									if (wavelengthThresholdItem.Name == spanLengthUpdatedThreshold.Name)
									{
										wavelengthThresholdItem.FailValue = spanLengthUpdatedThreshold.FailValue;
										wavelengthThresholdItem.WarningValue = spanLengthUpdatedThreshold.WarningValue;
									}
								}
							}

							// Iterating a clone lets the name indexer replace entries of the live
							// DefaultThresholdCollection during the loop. The default collection
							// receives the whole rebuilt item, including its Apply field.
							foreach (ThresholdItem defaultThresholdItem in DefaultThresholdCollection
								.Clone() as ThresholdItemCollection)
							{
								if (defaultThresholdItem.Name == spanLengthUpdatedThreshold.Name)
								{
									otdrProperties.DefaultThresholdCollection[defaultThresholdItem.Name] =
										spanLengthUpdatedThreshold;
								}
							}
						}
						else if (oldThreshold.Name == Resource.MinimumFiberSectionLength)
						{
							// Same rebuild as for span length, using the
							// MinimumFiberSectionLengthRange limits. The new item is hidden from
							// the grid again because it is a new object.
							Unit newUnit = ServiceRepository.ApplicationSetting.DistanceUnit;
							var unitName = newUnit.ToString();
							var oldFailValueUnit = FindOldDistanceUnit(oldThreshold.FailValue.Unit);
							var minimumFiberSectionLengthFailMin = Convert.ToUnit(ValueRange.MinimumFiberSectionLengthRange.MinimumFailValue,
								(int)Unit.km, (int)ServiceRepository.ApplicationSetting.DistanceUnit);
							var minimumFiberSectionLengthFailMax = Convert.ToUnit(ValueRange.MinimumFiberSectionLengthRange.MaximumFailValue,
								(int)Unit.km, (int)ServiceRepository.ApplicationSetting.DistanceUnit);
							var minimumFiberSectionLengthWarningMin = Convert.ToUnit(ValueRange.MinimumFiberSectionLengthRange.MinimumWarningValue,
								(int)Unit.km, (int)ServiceRepository.ApplicationSetting.DistanceUnit);
							var minimumFiberSectionLengthWarningMax = Convert.ToUnit(ValueRange.MinimumFiberSectionLengthRange.MaximumWarningValue,
								(int)Unit.km, (int)ServiceRepository.ApplicationSetting.DistanceUnit);


							var oldFailValue = Convert.ToUnit(double.Parse(oldThreshold.FailValue.Value.ToString()),
								(int)oldFailValueUnit, (int)ServiceRepository.ApplicationSetting.DistanceUnit);
							var oldWarningValue = Convert.ToUnit(double.Parse(oldThreshold.WarningValue.Value.ToString()),
								(int)oldFailValueUnit, (int)ServiceRepository.ApplicationSetting.DistanceUnit);

							var rangeFailField = new RangeField(string.Empty, string.Empty, oldFailValue,
								unitName, (ushort)otdrProperties.DistanceAndLengthPrecisionValue, minimumFiberSectionLengthFailMin,
								minimumFiberSectionLengthFailMax, defaultMinimumFiberSectionLengthFailValue);
							var rangeWarningField = new RangeField(string.Empty, string.Empty, oldWarningValue,
								unitName, (ushort)otdrProperties.DistanceAndLengthPrecisionValue, minimumFiberSectionLengthWarningMin,
								minimumFiberSectionLengthWarningMax, defaultMinimumFiberSectionLengthWarningValue);
							var minimumFiberSectionLengthIsApplyField = new Field(string.Empty, oldThreshold.IsApply.Value,
								defaultMinimumFiberSectionLengthIsApplyValue);
							var minimumFiberSectionLengthUpdatedThreshold = new ThresholdItem(Resource.MinimumFiberSectionLength, string.Empty,
								minimumFiberSectionLengthIsApplyField, rangeFailField, rangeWarningField, oldThreshold.WaveLength,
								ThresholdComparator.LessThenEqual) { DisplayInGrid = false };

							if (otdrProperties.ThresholdsList.ContainsKey((double)(oldThreshold.WaveLength.Value)))
							{
								foreach (ThresholdItem wavelengthThresholdItem in otdrProperties.ThresholdsList[
									(double)(oldThreshold.WaveLength.Value)])
								{
									if (wavelengthThresholdItem.Name == minimumFiberSectionLengthUpdatedThreshold.Name)
									{
										wavelengthThresholdItem.FailValue = minimumFiberSectionLengthUpdatedThreshold.FailValue;
										wavelengthThresholdItem.WarningValue = minimumFiberSectionLengthUpdatedThreshold.WarningValue;
									}
								}
							}

							foreach (ThresholdItem defaultThresholdItem in DefaultThresholdCollection
								.Clone() as ThresholdItemCollection)
							{
								if (defaultThresholdItem.Name == minimumFiberSectionLengthUpdatedThreshold.Name)
								{
									otdrProperties.DefaultThresholdCollection[defaultThresholdItem.Name] =
										minimumFiberSectionLengthUpdatedThreshold;
								}
							}
						}
					}
					else
					{
						//update defaultCollection thresholds
						if (oldThreshold.Name == Resource.SpanLength)
						{
							// Handles items without a wavelength. Null values become 0, and the
							// range limits are converted from the item's previous unit instead of
							// from km. Apply is set to true, and only DefaultThresholdCollection
							// is updated, since such items have no ThresholdsList key.
							Unit newUnit = ServiceRepository.ApplicationSetting.DistanceUnit;
							var unitName = newUnit.ToString();
							var oldFailValue = 0.0;
							var oldWarningValue = 0.0;

							var oldFailValueUnit = FindOldDistanceUnit(oldThreshold.FailValue.Unit);
							var newFailMin = Convert.ToUnit(ValueRange.SpanLengthRange.MinimumFailValue,
								(int)oldFailValueUnit, (int)ServiceRepository.ApplicationSetting.DistanceUnit);
							var newFailMax = Convert.ToUnit(ValueRange.SpanLengthRange.MaximumFailValue,
								(int)oldFailValueUnit, (int)ServiceRepository.ApplicationSetting.DistanceUnit);
							var newWarningMin = Convert.ToUnit(ValueRange.SpanLengthRange.MinimumWarningValue,
								(int)oldFailValueUnit, (int)ServiceRepository.ApplicationSetting.DistanceUnit);
							var newWarningMax = Convert.ToUnit(ValueRange.SpanLengthRange.MaximumWarningValue,
								(int)oldFailValueUnit, (int)ServiceRepository.ApplicationSetting.DistanceUnit);

							if (oldThreshold.FailValue.Value != null)
							{
								oldFailValue = Convert.ToUnit(((double)oldThreshold.FailValue.Value),
									(int)oldFailValueUnit,  (int)ServiceRepository.ApplicationSetting.DistanceUnit);
							}

							if (oldThreshold.WarningValue.Value != null)
							{
								oldWarningValue = Convert.ToUnit(((double)oldThreshold.WarningValue.Value),
									(int)oldFailValueUnit,
									(int)ServiceRepository.ApplicationSetting.DistanceUnit);
							}

							var rangeFailField = new RangeField(string.Empty, string.Empty, oldFailValue,
								unitName, (ushort)otdrProperties.DistanceAndLengthPrecisionValue, newFailMin,
								newFailMax, defaultSpanLengthFailValue);
							var rangeWarningField = new RangeField(string.Empty, string.Empty, oldWarningValue,
								unitName, (ushort)otdrProperties.DistanceAndLengthPrecisionValue, newWarningMin,
								newWarningMax, defaultSpanLengthWarningValue);
							var spanLengthIsApplyField = new Field(string.Empty, true,
								defaultSpanLengthIsApplyValue);
							var spanLengthUpdatedThreshold = new ThresholdItem(Resource.SpanLength, string.Empty,
								spanLengthIsApplyField, rangeFailField, rangeWarningField, oldThreshold.WaveLength,
								ThresholdComparator.LessThenEqual);

							foreach (ThresholdItem defaultThresholdItem in DefaultThresholdCollection
								.Clone() as ThresholdItemCollection)
							{
								if (defaultThresholdItem.Name == spanLengthUpdatedThreshold.Name)
								{
									otdrProperties.DefaultThresholdCollection[defaultThresholdItem.Name] =
										spanLengthUpdatedThreshold;
								}
							}
						}
						else if (oldThreshold.Name == Resource.MinimumFiberSectionLength)
						{
							// The minimum fiber section length version of the branch above, with
							// the same null handling, forced Apply and update of the default
							// collection only.
							Unit newUnit = ServiceRepository.ApplicationSetting.DistanceUnit;
							var unitName = newUnit.ToString();
							var oldFailValue = 0.0;
							var oldWarningValue = 0.0;

							var oldFailValueUnit = FindOldDistanceUnit(oldThreshold.FailValue.Unit);
							var minimumFiberSectionLengthFailMin = Convert.ToUnit(ValueRange.MinimumFiberSectionLengthRange.MinimumFailValue,
								(int)oldFailValueUnit, (int)ServiceRepository.ApplicationSetting.DistanceUnit);
							var minimumFiberSectionLengthFailMax = Convert.ToUnit(ValueRange.MinimumFiberSectionLengthRange.MaximumFailValue,
								(int)oldFailValueUnit, (int)ServiceRepository.ApplicationSetting.DistanceUnit);
							var minimumFiberSectionLengthWarningMin = Convert.ToUnit(ValueRange.MinimumFiberSectionLengthRange.MinimumWarningValue,
								(int)oldFailValueUnit, (int)ServiceRepository.ApplicationSetting.DistanceUnit);
							var minimumFiberSectionLengthWarningMax = Convert.ToUnit(ValueRange.MinimumFiberSectionLengthRange.MaximumWarningValue,
								(int)oldFailValueUnit, (int)ServiceRepository.ApplicationSetting.DistanceUnit);

							if (oldThreshold.FailValue.Value != null)
							{
								oldFailValue = Convert.ToUnit(((double)oldThreshold.FailValue.Value),
									(int)oldFailValueUnit, (int)ServiceRepository.ApplicationSetting.DistanceUnit);
							}

							if (oldThreshold.WarningValue.Value != null)
							{
								oldWarningValue = Convert.ToUnit(((double)oldThreshold.WarningValue.Value),
									(int)oldFailValueUnit, (int)ServiceRepository.ApplicationSetting.DistanceUnit);
							}

							var rangeFailField = new RangeField(string.Empty, string.Empty, oldFailValue,
								unitName, (ushort)otdrProperties.DistanceAndLengthPrecisionValue, minimumFiberSectionLengthFailMin,
								minimumFiberSectionLengthFailMax, defaultMinimumFiberSectionLengthFailValue);
							var rangeWarningField = new RangeField(string.Empty, string.Empty, oldWarningValue,
								unitName, (ushort)otdrProperties.DistanceAndLengthPrecisionValue, minimumFiberSectionLengthWarningMin,
								minimumFiberSectionLengthWarningMax, defaultMinimumFiberSectionLengthWarningValue);
							var minimumFiberSectionLengthIsApplyField = new Field(string.Empty, true,
								defaultMinimumFiberSectionLengthIsApplyValue);
							var minimumFiberSectionLengthUpdatedThreshold = new ThresholdItem(Resource.MinimumFiberSectionLength, string.Empty,
								minimumFiberSectionLengthIsApplyField, rangeFailField, rangeWarningField, oldThreshold.WaveLength,
								ThresholdComparator.LessThenEqual) { DisplayInGrid = false };

							foreach (ThresholdItem defaultThresholdItem in DefaultThresholdCollection
								.Clone() as ThresholdItemCollection)
							{
								if (defaultThresholdItem.Name == minimumFiberSectionLengthUpdatedThreshold.Name)
								{
									otdrProperties.DefaultThresholdCollection[defaultThresholdItem.Name] =
										minimumFiberSectionLengthUpdatedThreshold;
								}
							}
						}
					}
				}
			}

			/// <summary>
			/// Maps the unit text stored in a RangeField back to a Unit. "Kft" with a capital K
			/// maps to kft. Any other text, including an unlisted spelling, gives km, so the value
			/// is then treated as kilometres.
			/// </summary>
			private Unit FindOldDistanceUnit(string oldUnit)
			{
				Unit result = Unit.km;
				switch (oldUnit)
				{
					case "km":
						result = Unit.km;
						break;
					case "Kft":
						result = Unit.kft;
						break;
					case "m":
						result = Unit.m;
						break;
					case "mi":
						result = Unit.mi;
						break;
					case "ft":
						result = Unit.ft;
						break;
				}

				return result;
			}

			/// <summary>
			/// Builds one collection from the factory Thresholds element and returns it. The break
			/// at the end of the outer loop stops after the first child of Thresholds, so only that
			/// wavelength's items are returned, in factory document order. A missing or empty
			/// Thresholds element gives an empty collection. Attributes that do not parse go
			/// through the same factory search as ParseThresholdNode.
			/// </summary>
			internal ThresholdItemCollection BuildEmptyThresholdCollectionFromFactoryDefaultTemplate()
			{
				var thresholdsNode =
					otdrProperties.FactoryDefaultProjectSettings.DocumentElement?.SelectSingleNode("OTDR")
								  ?.SelectSingleNode("Thresholds");
				var emptyCollection = new ThresholdItemCollection();
				if (thresholdsNode != null)
				{
					foreach (XmlNode wavelengthNode in thresholdsNode.ChildNodes)
					{
						emptyCollection = new ThresholdItemCollection();
						double.TryParse(wavelengthNode.InnerText.Trim(), out var key);
						foreach (XmlNode thresholdNode in wavelengthNode.ChildNodes)
						{
							var nextNode = thresholdNode.NextSibling;
							// The next-sibling match skips the wavelength text node, as in
							// GetNode; the last child has no next sibling and is passed over.
							if (nextNode != null)
								switch (nextNode.Name)
								{
									case "SpliceLoss":
										ParseThresholdNode(nextNode, out var failValueSpliceLoss,
											out var warningValueSpliceLoss, out bool isApplySpliceLoss, key);
										InitSpliceLossFields(failValueSpliceLoss, warningValueSpliceLoss, isApplySpliceLoss, out var spliceLossRangeFailValue,
											out var spliceLossRangeWarningValue, out var spliceLossFieldIsApply);
										var spliceLossItem = new ThresholdItem(Resource.UniDirSpliceLoss, string.Empty,
											spliceLossFieldIsApply,
											spliceLossRangeFailValue, spliceLossRangeWarningValue, key);
										emptyCollection.Add(spliceLossItem);
										break;

									case "BidirSpliceLoss":
										ParseThresholdNode(nextNode, out var failValueBidirSpliceLoss,
											out var warningValueBidirSpliceLoss, out bool isApplyBidirSpliceLoss, key);
										InitBidirSpliceLossFields(failValueBidirSpliceLoss, warningValueBidirSpliceLoss, isApplyBidirSpliceLoss, out var bidirSpliceLossRangeFailValue,
											out var bidirSpliceLossRangeWarningValue, out var bidirSpliceLossFieldIsApply);
										var bidirSpliceLossItem = new ThresholdItem(Resource.BidirSpliceLoss, string.Empty,
											bidirSpliceLossFieldIsApply,
											bidirSpliceLossRangeFailValue, bidirSpliceLossRangeWarningValue, key);
										emptyCollection.Add(bidirSpliceLossItem);
										break;

									case "ConnectorLoss":
										ParseThresholdNode(nextNode, out var failValueUniConnectorLoss,
											out var warningValueUniConnectorLoss, out bool isApplyUniConnectorLoss, key);
										InitConnectorLossFields(failValueUniConnectorLoss, warningValueUniConnectorLoss, isApplyUniConnectorLoss, out var uniConnectorLossRangeFailValue,
											out var uniConnectorLossRangeWarningValue, out var uniConnectorLossFieldIsApply);
										var uniConnectorLossItem = new ThresholdItem(Resource.UniDirConnectorLoss, string.Empty,
											uniConnectorLossFieldIsApply,
											uniConnectorLossRangeFailValue, uniConnectorLossRangeWarningValue, key);
										emptyCollection.Add(uniConnectorLossItem);
										break;

									case "BidirConnectorLoss":
										ParseThresholdNode(nextNode, out var failValueBiConnectorLoss,
											out var warningValueBiConnectorLoss, out bool isApplyBiConnectorLoss, key);
										InitConnectorLossFields(failValueBiConnectorLoss, warningValueBiConnectorLoss, isApplyBiConnectorLoss, out var biConnectorLossRangeFailValue,
											out var biConnectorLossRangeWarningValue, out var biConnectorLossFieldIsApply);
										var biConnectorLossItem = new ThresholdItem(Resource.BidirConnectorLoss, string.Empty,
											biConnectorLossFieldIsApply,
											biConnectorLossRangeFailValue, biConnectorLossRangeWarningValue, key);
										emptyCollection.Add(biConnectorLossItem);
										break;

									case "SplitterLoss":
										ParseThresholdNode(nextNode, out var failValueSplitterLoss,
											out var warningValueSplitterLoss, out bool isApplySplitterLoss, key);
										InitSplitterLossFields(failValueSplitterLoss, warningValueSplitterLoss, isApplySplitterLoss, out var splitterLossRangeFailValue,
											out var splitterLossRangeWarningValue, out var splitterLossFieldIsApply);
										var splitterLossItem = new ThresholdItem(Resource.SplitterLoss, string.Empty,
											splitterLossFieldIsApply,
											splitterLossRangeFailValue, splitterLossRangeWarningValue, key);
										emptyCollection.Add(splitterLossItem);
										break;

									case "Reflectance":
										ParseThresholdNode(nextNode, out var failValueReflectance,
											out var warningValueReflectance, out bool isApplyReflectance, key);
										InitReflectanceFields(failValueReflectance, warningValueReflectance, isApplyReflectance, out var reflectanceRangeFailValue,
											out var reflectanceRangeWarningValue, out var reflectanceFieldIsApply);
										var reflectanceItem = new ThresholdItem(Resource.ReflectanceThreshold, string.Empty,
											reflectanceFieldIsApply,
											reflectanceRangeFailValue, reflectanceRangeWarningValue, key);
										emptyCollection.Add(reflectanceItem);
										break;

									case "MinimumFiberSectionLength":
										ParseThresholdNode(nextNode, out var failValueMinimumFiberSectionLength,
											out var warningValueMinimumFiberSectionLength,
											out var isApplyValueMinimumFiberSectionLength, key);
										InitMinimumFiberSectionLengthFields(failValueMinimumFiberSectionLength,
											warningValueMinimumFiberSectionLength, isApplyValueMinimumFiberSectionLength, out var minimumFiberSectionLengthRangeFailValue,
											out var minimumFiberSectionLengthRangeWarningValue,
											out var minimumFiberSectionLengthIsApply);
										var minimumFiberSectionLengthItem = new ThresholdItem(Resource.MinimumFiberSectionLength,
											string.Empty, minimumFiberSectionLengthIsApply,
											minimumFiberSectionLengthRangeFailValue, minimumFiberSectionLengthRangeWarningValue, key, ThresholdComparator.LessThenEqual);
										emptyCollection.Add(minimumFiberSectionLengthItem);
										// The flag is set after the item has been added to the
										// collection, while the other load paths set DisplayInGrid
										// when they construct the item.
										minimumFiberSectionLengthItem.DisplayInGrid = false;
										break;

									case "FiberSectionAttenuation":
										ParseThresholdNode(nextNode, out var failValueFiberSectionAttenuation,
											out var warningValueFiberSectionAttenuation,
											out var isApplyValueFiberSectionAttenuation, key);
										InitFiberAttenuation(failValueFiberSectionAttenuation,
											warningValueFiberSectionAttenuation, isApplyValueFiberSectionAttenuation, out var fiberSectionAttenuationRangeFailValue,
											out var fiberSectionAttenuationRangeWarningValue,
											out var fiberSectionAttenuationIsApply);
										var fiberSectionAttenuationItem = new ThresholdItem(Resource.FiberSectionAttenuation,
											string.Empty, fiberSectionAttenuationIsApply,
											fiberSectionAttenuationRangeFailValue, fiberSectionAttenuationRangeWarningValue, key);
										emptyCollection.Add(fiberSectionAttenuationItem);
										break;

									case "SpanLoss":
										ParseThresholdNode(nextNode, out var failValueSpanLoss,
											out var warningValueSpanLoss, out bool isApplyValueSpanLoss, key);
										InitSpanLossFields(failValueSpanLoss, warningValueSpanLoss, isApplyValueSpanLoss, out var spanLossRangeFailValue,
											out var spanLossRangeWarningValue, out var spanLossIsApply);
										var spanLossItem = new ThresholdItem(Resource.SpanLoss, string.Empty, spanLossIsApply,
											spanLossRangeFailValue, spanLossRangeWarningValue, key);
										emptyCollection.Add(spanLossItem);
										break;

									case "SpanLength":
										ParseThresholdNode(nextNode, out var failValueSpanLength,
											out var warningValueSpanLength, out bool isApplyValueSpanLength, key);
										InitSpanLengthFields(failValueSpanLength, warningValueSpanLength, isApplyValueSpanLength, out var spanLengthRangeFailValue,
											out var spanLengthRangeWarningValue, out var spanLengthIsApply);
										var spanLengthItem = new ThresholdItem(Resource.SpanLength, string.Empty,
											spanLengthIsApply,
											spanLengthRangeFailValue, spanLengthRangeWarningValue, key, ThresholdComparator.LessThenEqual);
										emptyCollection.Add(spanLengthItem);
										break;

									case "SpanORL":

										ParseThresholdNode(nextNode, out var failValueSpanOrl,
											out var warningValueSpanOrl, out bool isApplyValueSpanOrl, key);
										InitSpanOrlFields(failValueSpanOrl, warningValueSpanOrl, isApplyValueSpanOrl, out var spanOrlRangeFailValue,
											out var spanOrlRangeWarningValue, out var spanOrlIsApply);
										var spanOrlItem = new ThresholdItem(Resource.SpanORL, string.Empty, spanOrlIsApply,
											spanOrlRangeFailValue, spanOrlRangeWarningValue, key, ThresholdComparator.LessThenEqual);
										emptyCollection.Add(spanOrlItem);
										break;
								}
						}

						break;
					}
				}

				return emptyCollection;
			}

			#endregion
		}

		/// <summary>
		/// Loads two string-keyed tolerance tables. Event matching is keyed by "PulseValue
		/// PulseUnit", and macrobend is keyed by "FirstWavelength-SecondWavelength". Both tables
		/// are cleared and refilled on each load. When the project has no OTDR element, neither
		/// loader runs and the tables keep their earlier contents.
		/// </summary>
		private class Tolerance
		{

			internal void InitToleranceSettings(XmlDocument projectSettings, NumberFormatInfo numberFormatInfo)
			{
				XmlNode otdrNode = (projectSettings.DocumentElement?.SelectSingleNode("OTDR"));
				if (otdrNode != null)
				{
					InitMacrobendToleranceSettings(otdrNode);
					InitEventMatchingToleranceSettings(otdrNode, numberFormatInfo);
				}
			}


			/// <summary>
			/// The element name EvnetTolerances is used as it is spelled, matching
			/// SaveEventToleranceData. The key's decimal separator is changed from the invariant
			/// "." to the given culture's separator, so PulseValue 2.5 with PulseUnit ns becomes
			/// "2,5 ns" in a comma culture. A Value that fails to parse is looked up in the factory
			/// under the key converted back to "." and becomes 20 if there is no match. A duplicate
			/// key keeps its first value.
			/// </summary>
			private void InitEventMatchingToleranceSettings(XmlNode otdrNode, NumberFormatInfo numberFormatInfo)
			{
				XmlNode evnetTolerancesNode = otdrNode.SelectSingleNode("EvnetTolerances");
				if (evnetTolerancesNode == null)
				{
					evnetTolerancesNode =
						otdrProperties.FactoryDefaultProjectSettings.DocumentElement?.SelectSingleNode("OTDR")
									  ?.SelectSingleNode("EvnetTolerances");
				}

				EventMatchingTolerances.Clear();
				if (evnetTolerancesNode != null)
				{
					foreach (XmlNode toleranceNode in evnetTolerancesNode.ChildNodes)
					{
						if (toleranceNode.Attributes != null)
						{
							// Each Tolerance child is expected to carry PulseValue, PulseUnit and
							// Value attributes, since the indexer gives null for a missing one.
							var eventMatchingToleranceItem = toleranceNode.Attributes["PulseValue"].Value.Trim()
															 + " " + toleranceNode.Attributes["PulseUnit"].Value.Trim();
							eventMatchingToleranceItem =
								eventMatchingToleranceItem.Replace(CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator,
									numberFormatInfo.NumberDecimalSeparator);
							var isEvntMatchingParsed = double.TryParse(toleranceNode.Attributes["Value"].Value.Trim(), out var evntMatchingValue);
							if (eventMatchingToleranceItem != string.Empty && !isEvntMatchingParsed)
							{
								evntMatchingValue=BuildDefaultEventTolerance(eventMatchingToleranceItem.Replace(numberFormatInfo.NumberDecimalSeparator,
									CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator));
							}

							if (!EventMatchingTolerances.ContainsKey(eventMatchingToleranceItem))
							{
								EventMatchingTolerances.Add(eventMatchingToleranceItem, evntMatchingValue);
							}
						}
					}
				}
			}

			/// <summary>
			/// Compares the factory's "PulseValue PulseUnit" text with the key, exactly and without
			/// separator conversion. A matching entry whose Value does not parse yields 0, because
			/// TryParse overwrites the starting 20.
			/// </summary>
			private double BuildDefaultEventTolerance(string pulseValueUnit)
			{
				var tolerance=20.0;
				var evnetTolerancesNode =
					otdrProperties.FactoryDefaultProjectSettings.DocumentElement?.SelectSingleNode("OTDR")
								  ?.SelectSingleNode("EvnetTolerances");
				if (evnetTolerancesNode != null)
				{
					foreach (XmlNode toleranceNode in evnetTolerancesNode.ChildNodes)
					{
						if (toleranceNode.Attributes != null && toleranceNode.Attributes["PulseValue"].Value.Trim()
							+ " " + toleranceNode.Attributes["PulseUnit"].Value.Trim() == pulseValueUnit)
						{
							double.TryParse(toleranceNode.Attributes["Value"].Value.Trim(), out tolerance);
							break;
						}
					}
				}

				return tolerance;
			}

			/// <summary>
			/// The key joins FirstWavelength and SecondWavelength with "-", for example
			/// "1310-1550", with no separator conversion. A Value that fails to parse comes from
			/// the factory entry with the same key, or becomes 0. Duplicate keys keep their first
			/// value.
			/// </summary>
			private void InitMacrobendToleranceSettings(XmlNode otdrNode)
			{
				XmlNode macrobendNode = otdrNode.SelectSingleNode("Macrobend");
				if (macrobendNode == null)
				{
					macrobendNode =
						otdrProperties.FactoryDefaultProjectSettings.DocumentElement?.SelectSingleNode("OTDR")
									  ?.SelectSingleNode("Macrobend");
				}

				MacrobendTolerances.Clear();
				if (macrobendNode != null)
				{
					foreach (XmlNode toleranceNode in macrobendNode.ChildNodes)
					{
						if (toleranceNode.Attributes != null)
						{
							var macrobendToleranceItem = toleranceNode.Attributes["FirstWavelength"].Value.Trim()
														 + "-" + toleranceNode.Attributes["SecondWavelength"].Value.Trim();
							var isMacrobendToleranceItemParsed = double.TryParse(toleranceNode.Attributes["Value"].Value.Trim(),
									out var macrobendToleranceItemValue);
							if (macrobendToleranceItem != string.Empty && !isMacrobendToleranceItemParsed)
							{
								macrobendToleranceItemValue = BuildDefaultMacrobendTolerance(macrobendToleranceItem);
							}

							if (!MacrobendTolerances.ContainsKey(macrobendToleranceItem))
							{
								MacrobendTolerances.Add(macrobendToleranceItem, macrobendToleranceItemValue);
							}
						}
					}
				}
			}

			/// <summary>
			/// Returns the factory Value for the matching wavelength pair, or 0 when there is no
			/// match or the text does not parse.
			/// </summary>
			private double BuildDefaultMacrobendTolerance(string waveLengthPair)
			{
				var tolerance = 0.0;
				var macrobendNode =
					otdrProperties.FactoryDefaultProjectSettings.DocumentElement?.SelectSingleNode("OTDR")
								  ?.SelectSingleNode("Macrobend");
				if (macrobendNode != null)
				{
					foreach (XmlNode toleranceNode in macrobendNode.ChildNodes)
					{
						if (toleranceNode.Attributes != null && toleranceNode.Attributes["FirstWavelength"].Value.Trim()
							+ "-" + toleranceNode.Attributes["SecondWavelength"].Value.Trim() == waveLengthPair)
						{
							double.TryParse(toleranceNode.Attributes["Value"].Value.Trim(), out tolerance);
							break;
						}
					}
				}

				return tolerance;
			}

			#region {Properties}

			public Dictionary<string, double> EventMatchingTolerances { get; } =
				new Dictionary<string, double>();

			public Dictionary<string, double> MacrobendTolerances { get; } =
				new Dictionary<string, double>();

			#endregion
		}

		/// <summary>
		/// Holds the file-matching options. Nothing in this file loads or saves them, so they
		/// change only through the outer wrappers.
		/// </summary>
		private class FileMatching
		{
			#region {Properties}

			public List<string> IgnoredExpressions { get; } = new List<string>();

			public int AutomaticFileMatchingRule { get; set; }

			#endregion
		}

		/// <summary>
		/// Applies the smart-template flags, percentages and counts from a SmartTemplate element
		/// onto the members inherited from SmartTemplateSetting.
		/// </summary>
		public class SmartTemplateSettings : SmartTemplateSetting
		{

			#region {public Methods}

			/// <summary>
			/// InitOtdrSettings passes the project document here. A missing OTDR or SmartTemplate
			/// element falls back to the factory one. Each child is applied by its local name, and
			/// unknown names are skipped. Any exception is swallowed, so a failure partway through
			/// leaves the settings applied so far in place.
			/// </summary>
			internal void InitSmartTemplate(XmlDocument factoryDefaultSettings)
			{
				try
				{
					XmlNode otdrNode = (factoryDefaultSettings.DocumentElement?.SelectSingleNode("OTDR"));
					if (otdrNode == null)
					{
						otdrNode = (otdrProperties.FactoryDefaultProjectSettings.DocumentElement?.SelectSingleNode("OTDR"));
					}


					if (otdrNode != null)
					{
						XmlNode smartTemplateNode = otdrNode.SelectSingleNode("SmartTemplate");
						if (smartTemplateNode == null)
							smartTemplateNode =
								otdrProperties.FactoryDefaultProjectSettings.DocumentElement?.SelectSingleNode("OTDR")
											  ?.SelectSingleNode("SmartTemplate");
						if (smartTemplateNode != null)
						{
							foreach (XmlNode childNode in smartTemplateNode.ChildNodes)
							{
								BuildSmartTemplateSettingFromFactoryDefault(childNode);
							}
						}
					}
				}
				catch
				{
					// ignored
				}
			}

			/// <summary>
			/// A setting whose child is absent keeps its value. GetOtdrProperties writes only the
			/// first five of these names, so the two counts are set only when the element read
			/// carries them, for example a factory SmartTemplate.
			/// </summary>
			private void BuildSmartTemplateSettingFromFactoryDefault(XmlNode childNode)
			{
				switch (childNode.LocalName)
				{
					case "EnableSmartTemplate":
						IsEnableSmartTemplate = BuildSmartTemplateSettingForBoolValue(childNode);
						break;
					case "EnableAddEvent":
						isEnableAddEvent = BuildSmartTemplateSettingForBoolValue(childNode);
						break;
					case "EnableDeleteEvent":
						isEnableDeleteEvent = BuildSmartTemplateSettingForBoolValue(childNode);
						break;
					case "AddEventPercentage":
						defaultAddEventPercentage = BuildSmartTemplateSettingForIntValue(childNode);
						break;
					case "DeleteEventPercentage":
						defaultDeleteEventPercentage = BuildSmartTemplateSettingForIntValue(childNode);
						break;
					case "AddEventCount":
						defaultAddEventCount = BuildSmartTemplateSettingForIntValue(childNode);
						break;
					case "DeleteEventCount":
						DefaultDeleteEventCount = BuildSmartTemplateSettingForIntValue(childNode);
						break;
				}
			}

			/// <summary>
			/// Returns false when the node is null or its text is not True or False.
			/// </summary>
			private bool BuildSmartTemplateSettingForBoolValue(XmlNode node)
			{
				bool isEnableAddEvent = false;
				if (node != null)
				{
					bool.TryParse(node.InnerText.Trim(), out isEnableAddEvent);
				}

				return isEnableAddEvent;
			}

			/// <summary>
			/// Returns 0 when the node is null or its text is not an integer in the current
			/// culture.
			/// </summary>
			private int BuildSmartTemplateSettingForIntValue(XmlNode node)
			{
				int defaultPercentageValue = 0;
				if (node != null)
				{
					int.TryParse(node.InnerText.Trim(), out defaultPercentageValue);
				}

				return defaultPercentageValue;
			}

			#endregion
		}

		#region {Base Class Members}

		/// <summary>
		/// Starts at 5 and is neither loaded nor saved in this file.
		/// </summary>
		public double ElementTolerance { get; set; } = 5;

		/// <summary>
		/// Filled once, when InitDefaultWaveLengthCollection finds it empty. After that it seeds
		/// DefaultThresholdCollection on every reload.
		/// </summary>
		public ThresholdItemCollection SingleWavelengthThresholdCollection { get; private set; } =
			new ThresholdItemCollection();

		/// <summary>
		/// Starts as an empty document with no root element. GetOtdrProperties checks that root to
		/// see whether any settings have been loaded. InitOtdrSettings replaces it, and every
		/// fallback in the nested classes reads it.
		/// </summary>
		public XmlDocument FactoryDefaultProjectSettings { get; private set; } = new XmlDocument();

		#endregion

		#region {Private Variables}

		/// <summary>
		/// The single instance created by CreateInstance. The nested classes read factory settings,
		/// precision values and shared collections through it, so they must not be used before
		/// CreateInstance has run.
		/// </summary>
		private static OtdrProperties otdrProperties;

		private readonly GeneralProperties generalProjectProperties;
		private readonly ApplicationThresholds applicationThresholds;
		private readonly Tolerance tolerance;
		private readonly FileMatching fileMatching;

		#endregion

		#region {Ctor}

		/// <summary>
		/// The constructor is private, so instances come only from CreateInstance. SmartTemplate is
		/// assigned here because it is a getter-only property.
		/// </summary>
		private OtdrProperties()
		{
			this.generalProjectProperties = new GeneralProperties();
			this.applicationThresholds = new ApplicationThresholds();
			this.tolerance = new Tolerance();
			this.fileMatching = new FileMatching();
			this.SmartTemplate = new SmartTemplateSettings();
		}

		#endregion

		#region {Wrapper Properties}

		/// <summary>
		/// These three values have no loader, no save step and no change event in this file.
		/// </summary>
		public LinkViewData.LinkViewData.MatchingType ElementMatchingMethod { get; set; }
		public bool EnableFtTxMode { get; set; }

		public bool DisplayVirtualBdr { get; set; }

		/// <summary>
		/// Delegates to ApplicationThresholds and returns the first factory wavelength's items as a
		/// new collection.
		/// </summary>
		public ThresholdItemCollection BuildEmptyThresholdCollectionFromFactoryDefaultTemplate()
		{
			return this.applicationThresholds.BuildEmptyThresholdCollectionFromFactoryDefaultTemplate();
		}

		/// <summary>
		/// Lets callers adjust the digit count of a default item after a precision change. The
		/// precision setters below do not call it themselves.
		/// </summary>
		public void UpdateDefaultThresholdCollectionOnPrecisionChanged(ThresholdItem newThresholdItem,
			int significantDigit)
		{
			this.applicationThresholds.UpdateDefaultThresholdCollectionOnPrecisionChanged(newThresholdItem,
				significantDigit);
		}

		/// <summary>
		/// The smart-template wrappers read and write the SmartTemplate object directly, and none
		/// of them raises an event.
		/// </summary>
		public bool IsEnableSmartTemplate
		{
			get { return this.SmartTemplate.IsEnableSmartTemplate; }
			set { this.SmartTemplate.IsEnableSmartTemplate = value; }
		}

		public bool IsEnableAddEvent
		{
			get { return this.SmartTemplate.IsEnableAddEvent; }
			set { this.SmartTemplate.IsEnableAddEvent = value; }
		}

		public bool IsEnableDeleteEvent
		{
			get { return this.SmartTemplate.IsEnableDeleteEvent; }
			set { this.SmartTemplate.IsEnableDeleteEvent = value; }
		}


		public int DefaultAddEventPercentage
		{
			get { return this.SmartTemplate.DefaultAddEventPercentage; }
			set { this.SmartTemplate.DefaultAddEventPercentage = value; }
		}

		public int DefaultDeleteEventPercentage
		{
			get { return this.SmartTemplate.DefaultDeleteEventPercentage; }
			set { this.SmartTemplate.DefaultDeleteEventPercentage = value; }
		}

		public SmartTemplateSettings SmartTemplate { get; }

		/// <summary>
		/// Nothing in this class reads or sets these two values; callers own their meaning.
		/// </summary>
		public bool IsOtdrPropertiesModified { get; set; }

		public int OtdrProjectPropertiesTabIndex { get; set; }

		public int PulseBaseLine
		{
			get { return this.generalProjectProperties.PulseBaseLine; }
			set { this.generalProjectProperties.PulseBaseLine = value; }
		}

		public bool IncludeSpanStartValues
		{
			get { return this.generalProjectProperties.IncludeSpanStartValues; }
			set { this.generalProjectProperties.IncludeSpanStartValues = value; }
		}

		public bool IncludeSpanEndValues
		{
			get { return this.generalProjectProperties.IncludeSpanEndValues; }
			set { this.generalProjectProperties.IncludeSpanEndValues = value; }
		}

		/// <summary>
		/// Private read-only views, used only by the save methods to write the loaded values back
		/// unchanged.
		/// </summary>
		private bool KeepSpanStart
		{
			get { return this.generalProjectProperties.KeepSpanStart; }
		}

		private bool KeepSpanEnd
		{
			get { return this.generalProjectProperties.KeepSpanEnd; }
		}


		/// <summary>
		/// Unlike the other wrappers, each precision setter raises PrecisionChanged after storing
		/// the value. Existing threshold fields keep their digit counts, and
		/// UpdateDefaultThresholdCollectionOnPrecisionChanged adjusts the default items separately.
		/// </summary>
		public int DistanceAndLengthPrecisionValue
		{
			get { return this.generalProjectProperties.DistanceAndLengthPrecisionValue; }
			set
			{
				this.generalProjectProperties.DistanceAndLengthPrecisionValue = value;
				OnPrecisionChanged();
			}
		}

		public int LossPrecisionValue
		{
			get { return this.generalProjectProperties.LossPrecisionValue; }
			set
			{
				this.generalProjectProperties.LossPrecisionValue = value;
				OnPrecisionChanged();
			}
		}

		public int ReflectancePrecisionValue
		{
			get { return this.generalProjectProperties.ReflectancePrecisionValue; }
			set
			{
				this.generalProjectProperties.ReflectancePrecisionValue = value;
				OnPrecisionChanged();
			}
		}

		public int AttenuationPrecisionValue
		{
			get { return this.generalProjectProperties.AttenuationPrecisionValue; }
			set
			{
				this.generalProjectProperties.AttenuationPrecisionValue = value;
				OnPrecisionChanged();
			}
		}

		public int OrlPrecisionValue
		{
			get { return this.generalProjectProperties.OrlPrecisionValue; }
			set
			{
				this.generalProjectProperties.OrlPrecisionValue = value;
				OnPrecisionChanged();
			}
		}


		/// <summary>
		/// Returns the live list, so callers add and remove expressions in place.
		/// </summary>
		public List<string> IgnoredExpressions
		{
			get { return this.fileMatching.IgnoredExpressions; }
		}

		public int AutomaticFileMatchingRule
		{
			get { return this.fileMatching.AutomaticFileMatchingRule; }
			set { this.fileMatching.AutomaticFileMatchingRule = value; }
		}

		/// <summary>
		/// Returns the live dictionary. SaveThresholds writes whatever callers have put into it.
		/// </summary>
		public Dictionary<double, ThresholdItemCollection> ThresholdsList
		{
			get { return this.applicationThresholds.ThresholdsList; }
		}

		/// <summary>
		/// The private setter lets the nested ApplicationThresholds code replace the collection
		/// through the singleton.
		/// </summary>
		public ThresholdItemCollection DefaultThresholdCollection
		{
			get { return this.applicationThresholds.DefaultThresholdCollection; }
			private set { this.applicationThresholds.DefaultThresholdCollection = value; }
		}

		/// <summary>
		/// Both tolerance properties return the live dictionaries, which the loaders clear and
		/// refill on each project load.
		/// </summary>
		public Dictionary<string, double> EventMatchingTolerances
		{
			get
			{
				return this.tolerance.EventMatchingTolerances;
			}
		}

		public Dictionary<string, double> MacrobendTolerances
		{
			get
			{
				return this.tolerance.MacrobendTolerances;
			}
		}

		public bool SaveZoomedAreaAndMarkersPositionValue
		{
			get { return this.generalProjectProperties.SaveZoomedAreaAndMarkers; }
			set { this.generalProjectProperties.SaveZoomedAreaAndMarkers = value; }
		}

		public LinkViewData.LinkViewData.MatchingType EventMatchingMethod
		{
			get { return (this.generalProjectProperties.EventMatchingMethod); }
			set { this.generalProjectProperties.EventMatchingMethod = value; }
		}

		public bool UseCalculationThresholdsFromFile
		{
			get { return this.generalProjectProperties.UseCalculationThresholdsFromFile; }
			set { this.generalProjectProperties.UseCalculationThresholdsFromFile = value; }
		}

		public bool SaveEventAndThresholdsInFile
		{
			get { return this.generalProjectProperties.SaveEventAndThresholdsInFile; }
			set { this.generalProjectProperties.SaveEventAndThresholdsInFile = value; }
		}

		public double LoopLength
		{
			get { return this.generalProjectProperties.LoopLength; }
			set { this.generalProjectProperties.LoopLength = value; }
		}

		public LinkViewData.LinkViewData.LoopbackCreationMode LoopBackMode
		{
			get { return this.generalProjectProperties.LoopBackMode; }
			set { this.generalProjectProperties.LoopBackMode = value; }
		}

		public bool KeepOriginalFilesInProject
		{
			get { return this.generalProjectProperties.KeepOriginalFilesInProject; }
			set { this.generalProjectProperties.KeepOriginalFilesInProject = value; }
		}

		public bool ShowVirtualBdrErrorMessage
		{
			get { return generalProjectProperties.ShowVirtualBdrErrorMessage; }
			set { generalProjectProperties.ShowVirtualBdrErrorMessage = value; }
		}

		#endregion

		#region { Events }

		/// <summary>
		/// Each of these events is raised only through its public On* method below, which other
		/// components call. The class itself raises only PrecisionChanged.
		/// </summary>
		public event EventHandler PulseLineModified;

		public event EventHandler EventMatchingMethodModified;

		public event EventHandler EventCalculationAndThresholdsModified;

		public event EventHandler NumericValuesPrecisionModified;

		public event ThresholdItemModifiedEventHandler ThresholdsModified;

		public event ThresholdItemModifiedEventHandler ThresholdsDeleted;

		public event EventHandler EventToleranceModified;

		public event EventHandler MacrobendToleranceModified;

		public event EventHandler AutoFileMatchingRuleModified;

		public event EventHandler ProjectPropertiesModified;
		public event EventHandler SaveThresholdsInFileModified;

		/// <summary>
		/// Each On* method passes sender and arguments through unchanged and does nothing when
		/// there are no subscribers.
		/// </summary>
		public void OnProjectPropertiesModified(object sender, EventArgs eventArgs)
		{
			if (this.ProjectPropertiesModified != null)
			{
				this.ProjectPropertiesModified(sender, eventArgs);
			}
		}

		public void OnAutoFileMatchingModified(object sender, EventArgs eventArgs)
		{
			if (this.AutoFileMatchingRuleModified != null)
			{
				this.AutoFileMatchingRuleModified(sender, eventArgs);
			}
		}

		public void OnMacrobendToleranceModified(object sender, EventArgs eventArgs)
		{
			if (this.MacrobendToleranceModified != null)
			{
				this.MacrobendToleranceModified(sender, eventArgs);
			}
		}

		public void OnEventToleranceModified(object sender, EventArgs eventArgs)
		{
			if (this.EventToleranceModified != null)
			{
				this.EventToleranceModified(sender, eventArgs);
			}
		}

		public void OnPulseLineModified(object sender, EventArgs eventArgs)
		{
			if (this.PulseLineModified != null)
			{
				this.PulseLineModified(sender, eventArgs);
			}
		}

		public void OnEventMatchingMethodModified(object sender, EventArgs eventArgs)
		{
			if (this.EventMatchingMethodModified != null)
			{
				this.EventMatchingMethodModified(sender, eventArgs);
			}
		}

		public void OnEventCalculationAndThresholdModified(object sender, EventArgs eventArgs)
		{
			if (this.EventCalculationAndThresholdsModified != null)
			{
				this.EventCalculationAndThresholdsModified(sender, eventArgs);
			}
		}

		public void OnNumericValuePrecisionModified(object sender, EventArgs eventArgs)
		{
			if (this.NumericValuesPrecisionModified != null)
			{
				this.NumericValuesPrecisionModified(sender, eventArgs);
			}
		}

		/// <summary>
		/// The threshold events use their own handler type and pass ThresholdItemModifiedEventArgs
		/// through without inspecting them.
		/// </summary>
		public void OnThresholdsModified(object sender, ThresholdItemModifiedEventArgs eventArgs)
		{
			if (this.ThresholdsModified != null)
			{
				this.ThresholdsModified(sender, eventArgs);
			}
		}

		public void OnThresholdsDeleted(object sender, ThresholdItemModifiedEventArgs eventArgs)
		{
			if (this.ThresholdsDeleted != null)
			{
				this.ThresholdsDeleted(sender, eventArgs);
			}
		}

		public void OnSaveThresholdsInFileModified(object sender, EventArgs eventArgs)
		{
			if (this.SaveThresholdsInFileModified != null)
			{
				this.SaveThresholdsInFileModified(sender, eventArgs);
			}
		}

		#endregion

		#region {Public Methods}

		/// <summary>
		/// Resets only the general options. Thresholds, tolerances and smart-template settings stay
		/// as they are.
		/// </summary>
		public void InitDefaultOtdrSettings()
		{
			this.generalProjectProperties.InitDefaultGeneralSettings();
		}

		/// <summary>
		/// The factory document is stored first because every fallback reads it. General settings
		/// load before thresholds because building the threshold fields reads the precision values.
		/// Tolerances and the smart template come last. Each call replaces or refills its own part
		/// of the state.
		/// </summary>
		public void InitOtdrSettings(XmlDocument projectSettings, XmlDocument factoryDefaultProjectSettings,
			NumberFormatInfo numberFormatInfo)
		{
			FactoryDefaultProjectSettings = factoryDefaultProjectSettings;
			this.generalProjectProperties.InitGeneralSettings(projectSettings);
			this.applicationThresholds.InitApplicationThresholdsSettings(projectSettings);
			this.tolerance.InitToleranceSettings(projectSettings, numberFormatInfo);
			this.SmartTemplate.InitSmartTemplate(projectSettings);
		}

		/// <summary>
		/// Builds a separate ApplicationThresholds from the given OTDR node without touching the
		/// shared lists. Its default values are left at 0 and false, because
		/// InitDefaultApplicationThresholdsValues is not run on it. The digit counts still come
		/// from the singleton.
		/// </summary>
		public ApplicationThresholds InitJobValidatorOtdrSettings(XmlNode otdrNode)
		{
			ApplicationThresholds applicationDefaults = new ApplicationThresholds();
			if (otdrNode != null)
			{
				applicationDefaults.InitThresholdItems(otdrNode);
			}

			return applicationDefaults;
		}

		/// <summary>
		/// Serializes the current settings into a new document rooted at Project. It returns an
		/// empty document while no factory settings with a root element have been loaded. The
		/// loaders find OTDR under any root element, so the result can be passed back to
		/// InitOtdrSettings.
		/// </summary>
		public XmlDocument GetOtdrProperties()
		{
			var result = new XmlDocument();
			if (this.FactoryDefaultProjectSettings.DocumentElement != null)
			{
				result.LoadXml("<Project></Project>");
				XmlElement projNode = result.DocumentElement;
				XmlElement otdrNode = result.CreateElement("OTDR");
				projNode?.AppendChild(otdrNode);

				SavePulseBaseLine(result, otdrNode);

				SaveEventMatchingMethod(result, otdrNode);

				SaveIncludeSpanStartValue(result, otdrNode);

				SaveSpanEndValue(result, otdrNode);

				SaveKeepSpanStartValue(result, otdrNode);

				SaveKeepSpanEndValue(result, otdrNode);

				SavePrecisionValues(result, otdrNode);

				SaveThresholds(result, otdrNode);

				SaveMacrobendData(result, otdrNode);

				SaveEventToleranceData(result, otdrNode);

				SaveZoomedAreaAndMarkers(result, otdrNode);

				SaveUseCalculationThresholdsFromFile(result, otdrNode);

				SaveEventsAndThresholdsInFile(result, otdrNode);

				SaveLoopbackData(result, otdrNode);

				SaveSmartTemplateData(result, otdrNode);
			}

			return result;
		}

		/// <summary>
		/// Writes five of the smart-template settings. The add and delete counts are not written.
		/// </summary>
		private void SaveSmartTemplateData(XmlDocument otdrDoc, XmlElement otdrElement)
		{
			XmlElement smartTemplate = otdrDoc.CreateElement("SmartTemplate");
			otdrElement.AppendChild(smartTemplate);

			XmlElement isEnableSmartTemplate = otdrDoc.CreateElement("EnableSmartTemplate");
			smartTemplate.AppendChild(isEnableSmartTemplate);
			isEnableSmartTemplate.InnerText = IsEnableSmartTemplate.ToString();

			XmlElement isEnableAddEvent = otdrDoc.CreateElement("EnableAddEvent");
			smartTemplate.AppendChild(isEnableAddEvent);
			isEnableAddEvent.InnerText = this.IsEnableAddEvent.ToString();

			XmlElement isEnableDeleteEvent = otdrDoc.CreateElement("EnableDeleteEvent");
			smartTemplate.AppendChild(isEnableDeleteEvent);
			isEnableDeleteEvent.InnerText = IsEnableDeleteEvent.ToString();

			XmlElement addEventPercentage = otdrDoc.CreateElement("AddEventPercentage");
			smartTemplate.AppendChild(addEventPercentage);
			addEventPercentage.InnerText = DefaultAddEventPercentage.ToString();

			XmlElement deleteEventPercentage = otdrDoc.CreateElement("DeleteEventPercentage");
			smartTemplate.AppendChild(deleteEventPercentage);
			deleteEventPercentage.InnerText = DefaultDeleteEventPercentage.ToString();
		}

		/// <summary>
		/// The save methods below each append one element named exactly as its loader expects,
		/// holding the value's ToString text.
		/// </summary>
		private void SaveZoomedAreaAndMarkers(XmlDocument otdrDoc, XmlElement otdrElement)
		{
			XmlElement saveZoomedAreaAndMarkers = otdrDoc.CreateElement("SaveZoomedAreaAndMarkers");
			otdrElement.AppendChild(saveZoomedAreaAndMarkers);
			saveZoomedAreaAndMarkers.InnerText = this.SaveZoomedAreaAndMarkersPositionValue.ToString();
		}

		private void SaveUseCalculationThresholdsFromFile(XmlDocument otdrDoc, XmlElement otdrElement)
		{
			XmlElement useCalculationThresholdsFromFile = otdrDoc.CreateElement("UseThresholdsFromFile");
			otdrElement.AppendChild(useCalculationThresholdsFromFile);
			useCalculationThresholdsFromFile.InnerText = this.UseCalculationThresholdsFromFile.ToString();
		}

		private void SaveEventsAndThresholdsInFile(XmlDocument otdrDoc, XmlElement otdrElement)
		{
			XmlElement saveEventsAndThresholdsInFile = otdrDoc.CreateElement("SaveEventAndThresholdsInFile");
			otdrElement.AppendChild(saveEventsAndThresholdsInFile);
			saveEventsAndThresholdsInFile.InnerText = this.SaveEventAndThresholdsInFile.ToString();
		}

		/// <summary>
		/// Writes one Tolerance element for each dictionary entry, under the name EvnetTolerances
		/// as it is spelled.
		/// </summary>
		private void SaveEventToleranceData(XmlDocument otdrDoc, XmlElement otdrElement)
		{
			XmlElement evnetToleranceNode = otdrDoc.CreateElement("EvnetTolerances");
			otdrElement.AppendChild(evnetToleranceNode);
			foreach (KeyValuePair<string, double> keyValue in this.EventMatchingTolerances)
			{
				XmlElement toleranceElement = otdrDoc.CreateElement("Tolerance");
				evnetToleranceNode.AppendChild(toleranceElement);
				WriteEventToleranceData(toleranceElement,keyValue);
			}
		}

		/// <summary>
		/// Splits the key at spaces: the first part becomes PulseValue and the second PulseUnit.
		/// The key keeps the culture separator that the loader put in, and the loader reads it back
		/// unchanged under the same culture. The value is formatted in the current culture.
		/// </summary>
		private void WriteEventToleranceData(XmlElement toleranceElement, KeyValuePair<string, double> keyValue)
		{
			var fields = keyValue.Key.Split(' ');
			toleranceElement.SetAttribute("PulseValue", fields[0]);
			toleranceElement.SetAttribute("PulseUnit", fields[1]);
			toleranceElement.SetAttribute("Value", keyValue.Value.ToString());
		}

		private void SaveMacrobendData(XmlDocument otdrDoc, XmlElement otdrElement)
		{
			XmlElement macroBendNode = otdrDoc.CreateElement("Macrobend");
			otdrElement.AppendChild(macroBendNode);
			foreach (KeyValuePair<string, double> keyValue in this.MacrobendTolerances)
			{
				XmlElement toleranceElement = otdrDoc.CreateElement("Tolerance");
				macroBendNode.AppendChild(toleranceElement);
				WriteMacrobendToleranceData(toleranceElement,keyValue);
			}
		}

		/// <summary>
		/// Splits the key at "-", so "1310-1550" gives FirstWavelength 1310 and SecondWavelength
		/// 1550.
		/// </summary>
		private void WriteMacrobendToleranceData(XmlElement toleranceNode, KeyValuePair<string, double> keyValue)
		{
			var fields = keyValue.Key.Split('-');
			toleranceNode.SetAttribute("FirstWavelength", fields[0]);
			toleranceNode.SetAttribute("SecondWavelength", fields[1]);
			toleranceNode.SetAttribute("Value", keyValue.Value.ToString());
		}

		/// <summary>
		/// Keys whose text equals NaN's text are skipped. The Wavelength text is set before
		/// WriteThresholdData appends children, so the number becomes the first child node, which
		/// is what the next-sibling scan in GetNode expects.
		/// </summary>
		private void SaveThresholds(XmlDocument otdrDoc, XmlElement otdrElement)
		{
			XmlElement thresholdsNode = otdrDoc.CreateElement("Thresholds");
			otdrElement.AppendChild(thresholdsNode);
			foreach (var keyValue in this.ThresholdsList)
			{
				if (keyValue.Key.ToString() != double.NaN.ToString())
				{
					XmlNode xmlNode = otdrDoc.CreateNode(XmlNodeType.Element, "Wavelength", string.Empty);
					thresholdsNode.AppendChild(xmlNode);
					xmlNode.InnerText = keyValue.Key.ToString();
					WriteThresholdData(xmlNode, otdrDoc, keyValue);
				}
			}
		}
		
		/// <summary>
		/// Always writes all eleven child elements, even for types missing from the collection. A
		/// missing type gets empty attributes, or the converted value of 0 for the two distance
		/// types, and on reload ParseThresholdNode replaces the empty texts with factory values.
		/// </summary>
		public void WriteThresholdData(XmlNode wavelengthNode, XmlDocument otdrDoc,
			KeyValuePair<double, ThresholdItemCollection> keyValue)
		{
			XmlNode childNode = GetOrCreateChildNode("SpliceLoss", wavelengthNode, otdrDoc);
			this.WriteAttributes(childNode, otdrDoc, keyValue);

			childNode = GetOrCreateChildNode("BidirSpliceLoss", wavelengthNode, otdrDoc);
			this.WriteAttributes(childNode, otdrDoc, keyValue);
			
			childNode = GetOrCreateChildNode("ConnectorLoss", wavelengthNode, otdrDoc);
			this.WriteAttributes(childNode, otdrDoc, keyValue);
			
			childNode = GetOrCreateChildNode("BidirConnectorLoss", wavelengthNode, otdrDoc);
			this.WriteAttributes(childNode, otdrDoc, keyValue);

			childNode = GetOrCreateChildNode("SplitterLoss", wavelengthNode, otdrDoc);
			this.WriteAttributes(childNode, otdrDoc, keyValue);
			
			childNode = GetOrCreateChildNode("Reflectance", wavelengthNode, otdrDoc);
			this.WriteAttributes(childNode, otdrDoc, keyValue);
			
			childNode = GetOrCreateChildNode("FiberSectionAttenuation", wavelengthNode, otdrDoc);
			this.WriteAttributes(childNode, otdrDoc, keyValue);
			
			childNode = GetOrCreateChildNode("MinimumFiberSectionLength", wavelengthNode, otdrDoc);
			this.WriteAttributes(childNode, otdrDoc, keyValue);

			childNode = GetOrCreateChildNode("SpanLoss", wavelengthNode, otdrDoc);
			this.WriteAttributes(childNode, otdrDoc, keyValue);

			childNode = GetOrCreateChildNode("SpanLength", wavelengthNode, otdrDoc);
			this.WriteAttributes(childNode, otdrDoc, keyValue);

			childNode = GetOrCreateChildNode("SpanORL", wavelengthNode, otdrDoc);
			this.WriteAttributes(childNode, otdrDoc, keyValue);
		}

		/// <summary>
		/// Appends Apply, Fail and Warning in that order, and sets each text after the attribute
		/// has been attached. The ?. operator covers node types that have no attribute collection.
		/// </summary>
		private void WriteAttributes(XmlNode node,XmlDocument otdrDoc,KeyValuePair<double, ThresholdItemCollection> keyValue)
		{
			string failAttribute;
			string warningAttribute;
			string applyAttribute;
			GetNodeValues(node, keyValue, out failAttribute, out warningAttribute, out applyAttribute);

			var attApply = otdrDoc.CreateAttribute("Apply");
			node.Attributes?.Append(attApply);
			attApply.InnerText = applyAttribute;

			var attFail = otdrDoc.CreateAttribute("Fail");
			node.Attributes?.Append(attFail);
			attFail.InnerText = failAttribute;

			var attWarning = otdrDoc.CreateAttribute("Warning");
			node.Attributes?.Append(attWarning);
			attWarning.InnerText = warningAttribute;
		}

		/// <summary>
		/// Maps each element name to the item name used in memory and fills the three strings. They
		/// stay empty when no item matches.
		/// </summary>
		private void GetNodeValues(XmlNode node, KeyValuePair<double, ThresholdItemCollection> keyValue,
			out string failValue, out string warningValue, out string isApplyValue)
		{
			failValue = String.Empty;
			warningValue = String.Empty;
			isApplyValue = String.Empty;
			switch (node.Name)
			{
				case "SpliceLoss":
					SaveThresholdAttributes(ref keyValue, ref failValue, ref warningValue, ref isApplyValue, Resource.UniDirSpliceLoss);
					break;
                case "BidirSpliceLoss":
					SaveThresholdAttributes(ref keyValue, ref failValue, ref warningValue, ref isApplyValue, Resource.BidirSpliceLoss);
					break;

				case "ConnectorLoss":
					SaveThresholdAttributes(ref keyValue, ref failValue, ref warningValue, ref isApplyValue, Resource.UniDirConnectorLoss);
					break;

				case "BidirConnectorLoss":
					SaveThresholdAttributes(ref keyValue, ref failValue, ref warningValue, ref isApplyValue, Resource.BidirConnectorLoss);
					break;
				case "SplitterLoss":
					SaveThresholdAttributes(ref keyValue, ref failValue, ref warningValue, ref isApplyValue, Resource.SplitterLoss);
					break;
				case "Reflectance":
					SaveThresholdAttributes(ref keyValue, ref failValue, ref warningValue, ref isApplyValue, Resource.ReflectanceThreshold);
					break;
				case "FiberSectionAttenuation":
					SaveThresholdAttributes(ref keyValue, ref failValue, ref warningValue, ref isApplyValue, Resource.FiberSectionAttenuation);
					break;
				case "MinimumFiberSectionLength":
					SaveThresholdAttributes(ref keyValue, ref failValue, ref warningValue, ref isApplyValue, Resource.MinimumFiberSectionLength);
					// Minimum fiber section length and span length leave memory in the
					// application's distance unit and are stored in km, the reverse of their
					// Init*Fields builders. The values are formatted in the current culture.
					double.TryParse(failValue, out var minimumFiberSectionLengthFailValueWithKm);
					double.TryParse(warningValue, out var minimumFiberSectionLengthWarningValueWithKm);
					minimumFiberSectionLengthFailValueWithKm = Convert.ToUnit(minimumFiberSectionLengthFailValueWithKm, (int)ServiceRepository.ApplicationSetting.DistanceUnit, (int)Unit.km);
					minimumFiberSectionLengthWarningValueWithKm = Convert.ToUnit(minimumFiberSectionLengthWarningValueWithKm, (int)ServiceRepository.ApplicationSetting.DistanceUnit, (int)Unit.km);
					failValue = minimumFiberSectionLengthFailValueWithKm.ToString();
					warningValue = minimumFiberSectionLengthWarningValueWithKm.ToString();
					break;
				case "SpanLoss":
					SaveThresholdAttributes(ref keyValue, ref failValue, ref warningValue, ref isApplyValue, Resource.SpanLoss);
					break;
				case "SpanLength":
					SaveThresholdAttributes(ref keyValue, ref failValue, ref warningValue, ref isApplyValue, Resource.SpanLength);
					double.TryParse(failValue, out var failValueToUnit);
					double.TryParse(warningValue, out var warningValueToUnit);
					failValueToUnit = Convert.ToUnit(failValueToUnit, (int)ServiceRepository.ApplicationSetting.DistanceUnit, (int)Unit.km);
					warningValueToUnit = Convert.ToUnit(warningValueToUnit, (int)ServiceRepository.ApplicationSetting.DistanceUnit, (int)Unit.km);
					failValue = failValueToUnit.ToString();
					warningValue = warningValueToUnit.ToString();
					break;
				case "SpanORL":
					SaveThresholdAttributes(ref keyValue, ref failValue, ref warningValue, ref isApplyValue, Resource.SpanORL);
					break;
			}
		}

		/// <summary>
		/// When several items match, the last one wins. GetValue also lets an item named plain
		/// SpliceLoss or ConnectorLoss stand for both directions. Example: a collection holding
		/// only an item named SpliceLoss writes its values to both the SpliceLoss and the
		/// BidirSpliceLoss elements.
		/// </summary>
		private void SaveThresholdAttributes(ref KeyValuePair<double, ThresholdItemCollection> keyValue, ref string failValue,
			ref string warningValue, ref string isApplyValue, string thresholdName)
		{
			foreach (ThresholdItem thresholdItem in keyValue.Value.Where(threshold => threshold.Name == thresholdName || this.GetValue(threshold,thresholdName)))
			{
				failValue = thresholdItem.FailValue.Value.ToString();
				warningValue = thresholdItem.WarningValue.Value.ToString();
				isApplyValue = thresholdItem.IsApply.Value.ToString();
			}
		}

		/// <summary>
		/// True when the item carries the direction-neutral splice or connector name and the
		/// requested name is either the unidirectional or the bidirectional variant of it.
		/// </summary>
		private bool GetValue(ThresholdItem threshold, string thresholdName)
		{
			bool _isSpliceThreshold = threshold.Name == Resource.SpliceLoss && thresholdName == Resource.UniDirSpliceLoss;
			bool _isBiSpliceThreshold = threshold.Name == Resource.SpliceLoss && thresholdName == Resource.BidirSpliceLoss;
			bool _isUniConnectorThreshold = threshold.Name == Resource.ConnectorLoss && thresholdName == Resource.UniDirConnectorLoss;
			bool _isBiConnectorThreshold = threshold.Name == Resource.ConnectorLoss && thresholdName == Resource.BidirConnectorLoss;
			return _isSpliceThreshold || _isBiSpliceThreshold || _isUniConnectorThreshold || _isBiConnectorThreshold;
		}

		/// <summary>
		/// Reuses an existing child of that name. On a new Wavelength element nothing exists yet,
		/// so each call appends a new child.
		/// </summary>
		private XmlNode GetOrCreateChildNode(string name, XmlNode parentNode, XmlDocument xmlDoc)
		{
			XmlNode retVal = parentNode.SelectSingleNode(name);
			if (retVal == null)
			{
				retVal = xmlDoc.CreateNode(XmlNodeType.Element, name, string.Empty);
				parentNode.AppendChild(retVal);
			}

			return (retVal);
		}

		/// <summary>
		/// Writes the five precision digit counts under the child names InitPrecisionProperties
		/// reads.
		/// </summary>
		private void SavePrecisionValues(XmlDocument otdrDoc, XmlElement otdrElement)
		{
			XmlElement otdrPrecisonNode = otdrDoc.CreateElement("Precision");
			otdrElement.AppendChild(otdrPrecisonNode);

			XmlElement distAndLength = otdrDoc.CreateElement("Distance");
			otdrPrecisonNode.AppendChild(distAndLength);
			distAndLength.InnerText = this.DistanceAndLengthPrecisionValue.ToString();

			XmlElement lossPrecision = otdrDoc.CreateElement("Loss");
			otdrPrecisonNode.AppendChild(lossPrecision);
			lossPrecision.InnerText = this.LossPrecisionValue.ToString();

			XmlElement reflectancePrecision = otdrDoc.CreateElement("Reflectance");
			otdrPrecisonNode.AppendChild(reflectancePrecision);
			reflectancePrecision.InnerText = this.ReflectancePrecisionValue.ToString();

			XmlElement attenuationPrecision = otdrDoc.CreateElement("Attenuation");
			otdrPrecisonNode.AppendChild(attenuationPrecision);
			attenuationPrecision.InnerText = this.AttenuationPrecisionValue.ToString();

			XmlElement orlPrecision = otdrDoc.CreateElement("ORL");
			otdrPrecisonNode.AppendChild(orlPrecision);
			orlPrecision.InnerText = this.OrlPrecisionValue.ToString();
		}

		private void SaveKeepSpanEndValue(XmlDocument otdrDoc, XmlElement otdrElement)
		{
			XmlElement keepSpanEndNode = otdrDoc.CreateElement("KeepSpanEnd");
			otdrElement.AppendChild(keepSpanEndNode);
			keepSpanEndNode.InnerText = this.KeepSpanEnd.ToString();
		}

		private void SaveKeepSpanStartValue(XmlDocument otdrDoc, XmlElement otdrElement)
		{
			XmlElement spanStartNode = otdrDoc.CreateElement("KeepSpanStart");
			otdrElement.AppendChild(spanStartNode);
			spanStartNode.InnerText = this.KeepSpanStart.ToString();
		}

		private void SaveSpanEndValue(XmlDocument otdrDoc, XmlElement otdrElement)
		{
			XmlElement spanEndNode = otdrDoc.CreateElement("IncludeSpanEnd");
			otdrElement.AppendChild(spanEndNode);
			spanEndNode.InnerText = this.IncludeSpanEndValues.ToString();
		}

		private void SaveIncludeSpanStartValue(XmlDocument otdrDoc, XmlElement otdrElement)
		{
			XmlElement spanStartNode = otdrDoc.CreateElement("IncludeSpanStart");
			otdrElement.AppendChild(spanStartNode);
			spanStartNode.InnerText = this.IncludeSpanStartValues.ToString();
		}

		/// <summary>
		/// PulseBaseline and EventMatchingMethod are written as ToString text. The enum name
		/// written for the matching method is the same text the loader compares with ByNumber.
		/// </summary>
		private void SavePulseBaseLine(XmlDocument otdrDoc, XmlElement otdrElement)
		{
			XmlElement pulseBaseLineNode = otdrDoc.CreateElement("PulseBaseline");
			otdrElement.AppendChild(pulseBaseLineNode);
			pulseBaseLineNode.InnerText = this.PulseBaseLine.ToString();
		}

		private void SaveEventMatchingMethod(XmlDocument otdrDoc, XmlElement otdrElement)
		{
			XmlElement eventMatchingMethodPulseBaseLineNode = otdrDoc.CreateElement("EventMatchingMethod");
			otdrElement.AppendChild(eventMatchingMethodPulseBaseLineNode);
			eventMatchingMethodPulseBaseLineNode.InnerText = this.EventMatchingMethod.ToString();
		}
		
		/// <summary>
		/// Writes the loopback options as direct children of OTDR, in the order length, mode,
		/// keep-original flag.
		/// </summary>
		private void SaveLoopbackData(XmlDocument olmDoc, XmlElement olmData)
		{
		
			SaveLoopLengthData(olmDoc, olmData);
			SaveLoopbackMode(olmDoc, olmData);
			SaveKeepOriginalFilesLb(olmDoc, olmData);
		}
		
		private void SaveKeepOriginalFilesLb(XmlDocument olmDoc, XmlElement rootNode)
		{
			XmlElement loopbackModeNode = olmDoc.CreateElement("KeepOriginalFilesInProject");
			loopbackModeNode.InnerText =  this.KeepOriginalFilesInProject.ToString();
			rootNode.AppendChild(loopbackModeNode);
		}

		private void SaveLoopLengthData(XmlDocument olmDoc, XmlElement rootNode)
		{
			XmlElement loopbackModeNode = olmDoc.CreateElement("LoopLength");
			loopbackModeNode.InnerText =  this.LoopLength.ToString();
			rootNode.AppendChild(loopbackModeNode);
		}

		/// <summary>
		/// Writes the mode's enum name. On reload only the text Automatic maps back to Automatic,
		/// and anything else becomes Manual.
		/// </summary>
		private void SaveLoopbackMode(XmlDocument olmDoc, XmlElement rootNode)
		{
			XmlElement loopbackModeNode = olmDoc.CreateElement("LoopBackMode");
			loopbackModeNode.InnerText =  this.LoopBackMode.ToString();
			rootNode.AppendChild(loopbackModeNode);
		}

		/// <summary>
		/// Creates the single instance on the first call and returns the same object after that.
		/// Nothing else assigns otdrProperties, so every nested helper works against this instance.
		/// </summary>
		public static OtdrProperties CreateInstance()
		{
			if (otdrProperties == null)
			{
				otdrProperties = new OtdrProperties();
			}

			return otdrProperties;
		}

		/// <summary>
		/// Delegates to ApplicationThresholds. It should run after the application distance unit
		/// has changed, so that the stored unit texts still name the old unit.
		/// </summary>
		public void UpdateThresholdsForDistanceUnitChanged()
		{
			this.applicationThresholds.UpdateThresholdsForDistanceUnitChanged();
		}

		#endregion

		#region { IPrecisionType }

		/// <summary>
		/// Raised with this instance as sender by every precision setter, even when the new value
		/// equals the old one.
		/// </summary>
		public event EventHandler PrecisionChanged;

		private void OnPrecisionChanged()
		{
			if (PrecisionChanged != null)
			{
				PrecisionChanged(this, new EventArgs());
			}
		}

		#endregion
	}
}
