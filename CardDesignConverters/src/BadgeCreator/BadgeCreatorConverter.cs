/*
 * Reads a BadgeCreator card layout stored as INI sections and rebuilds it as a CardDesignProject
 * with front and back XAML design layers. Loading runs first: LoadBadgeCreatorProject parses the
 * Badge, Page and VersoBadge sections and each ItemN section into an intermediate Project of Item
 * objects measured in millimetres, plus magstripe tracks read from a separate .ENC file. Convert
 * then sizes and orients the card. For each side it adds an optional background rectangle and a
 * XAML element for each item it can convert, built by the CreateXamlDesignElement family. Date
 * text items and date magstripe fields also register dynamic fields, so those builders must run
 * against the same project instance; INI values are mostly read through the two Convert<T>
 * overloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Media;
using CardDesigner;
using CardDesignConverters.BadgeCreator.Items;
using CardDesignConverters.Util;
using XamlDesigner;

namespace CardDesignConverters.BadgeCreator
{
	public class BadgeCreatorConverter : ICardDesignConverter
	{
		/// <summary>
		/// Maps BadgeCreator 1D barcode types to XAML barcode types. HIBC goes to Code_39, and
		/// CreateXamlDesignElementFromBarcodeItem adds its prefix and suffix later. Types absent
		/// here, such as UCC_128 and LOGMARS, make that method throw, except PDF_417, which is
		/// handled before this lookup.
		/// </summary>
		private static readonly Dictionary<BarcodeType, XamlBarcodeType> barcodeTypeMapping = new Dictionary<BarcodeType, XamlBarcodeType>()
		{
			{ BarcodeType.UPC_A, XamlBarcodeType.UPCA },
			{ BarcodeType.UPC_E, XamlBarcodeType.UPCE },
			{ BarcodeType.EAN_JAN_13, XamlBarcodeType.EAN13 },
			{ BarcodeType.EAN_JAN_8, XamlBarcodeType.EAN8 },
			{ BarcodeType.Code_39, XamlBarcodeType.Code_39 },
			{ BarcodeType.Extended_Code_39, XamlBarcodeType.Extended_Code_39 },
			{ BarcodeType.Interleave_2_of_5, XamlBarcodeType.Interleave_2_of_5 },
			{ BarcodeType.Code_128_Auto, XamlBarcodeType.Code_128_Auto },
			{ BarcodeType.Codabar, XamlBarcodeType.Codabar }, 
			{ BarcodeType.ZIP, XamlBarcodeType.ZIP },
			{ BarcodeType.MSI_Plessey, XamlBarcodeType.MSI_Plessey },
			{ BarcodeType.Code_93, XamlBarcodeType.Code_93 },
			{ BarcodeType.HIBC, XamlBarcodeType.Code_39 },
			{ BarcodeType.UPC_E0, XamlBarcodeType.UPCE0 },
			{ BarcodeType.UPC_E1, XamlBarcodeType.UPCE1 },
			{ BarcodeType.Code_128_Subset_A, XamlBarcodeType.Code_128_Subset_A },
			{ BarcodeType.Code_128_Subset_B, XamlBarcodeType.Code_128_Subset_B },
			{ BarcodeType.Code_128_Subset_C, XamlBarcodeType.Code_128_Subset_C }
		};

		/// <summary>
		/// Translates the intermediate checksum kind into the XAML error-check method. Kinds
		/// without an entry, such as Mod103, TwoMod47 or Unknown, leave the barcode at
		/// XamlBarcodeErrorCheckMethod.Default until the per-type check in
		/// CreateXamlDesignElementFromBarcodeItem.
		/// </summary>
		private static readonly Dictionary<ChecksumType, XamlBarcodeErrorCheckMethod> barcodeChecksumMapping = new Dictionary<ChecksumType, XamlBarcodeErrorCheckMethod>()
		{
			{ ChecksumType.None, XamlBarcodeErrorCheckMethod.None },
			{ ChecksumType.Mod10, XamlBarcodeErrorCheckMethod.Modulo10 },
			{ ChecksumType.Mod10And10, XamlBarcodeErrorCheckMethod.UCCShippingContainerCode },
			{ ChecksumType.Mod11And10IBM, XamlBarcodeErrorCheckMethod.IBMCheckDigit },
			{ ChecksumType.Mod16, XamlBarcodeErrorCheckMethod.Modulo16 },
			{ ChecksumType.Mod43, XamlBarcodeErrorCheckMethod.Modulo43 },
		};

		/// <summary>
		/// Dispatch table from an item section's Type value to its parser. Text and Date share
		/// CreateTextItem, which checks for Date itself to read the date settings. A Type not
		/// listed here raises KeyNotFoundException in CreateItem, and that aborts the whole load
		/// instead of skipping the item.
		/// </summary>
		private static readonly Dictionary<string, Func<IniSection, Item>> CreateFunctionForItemType = new Dictionary<string, Func<IniSection, Item>>()
		{
			{ "Text", CreateTextItem },
			{ "Date", CreateTextItem },
			{ "Image", CreateImageItem },
			{ "Rectangle", CreateRectangleItem },
			{ "Circle", CreateCircleItem },
			{ "Line", CreateLineItem },
			{ "Bar Code", CreateBarcodeItem }
		};

		/// <summary>
		/// For each barcode type, lists the checksum kinds in the order of the integer stored in
		/// BarCodeCheckSum, so the file value is used as an array index. Example: Codabar with
		/// BarCodeCheckSum 2 gives Mod10, while 3 is past the end and SetBarCodeItemProperties
		/// falls back to Unknown.
		/// </summary>
		private static readonly Dictionary<BarcodeType, ChecksumType[]> barcodeChecksums = new Dictionary<BarcodeType, ChecksumType[]>
		{
			{ BarcodeType.UPC_A, new ChecksumType[] { ChecksumType.None, ChecksumType.Mod10 } },
			{ BarcodeType.UPC_E, new ChecksumType[] { ChecksumType.None, ChecksumType.Mod10 } },
			{ BarcodeType.EAN_JAN_13, new ChecksumType[] { ChecksumType.None, ChecksumType.Mod10 } },
			{ BarcodeType.EAN_JAN_8, new ChecksumType[] { ChecksumType.None, ChecksumType.Mod10 } },
			{ BarcodeType.Code_39, new ChecksumType[] { ChecksumType.None, ChecksumType.Mod43 } },
			{ BarcodeType.Extended_Code_39, new ChecksumType[] { ChecksumType.None, ChecksumType.Mod43 } },
			{ BarcodeType.Interleave_2_of_5, new ChecksumType[] { ChecksumType.None, ChecksumType.Mod10 } },
			{ BarcodeType.Code_128_Auto, new ChecksumType[] { ChecksumType.Mod103 } },
			{ BarcodeType.Codabar, new ChecksumType[] { ChecksumType.None, ChecksumType.Mod16, ChecksumType.Mod10 } },
			{ BarcodeType.ZIP, new ChecksumType[] { ChecksumType.Unknown } },
			{ BarcodeType.MSI_Plessey, new ChecksumType[] { ChecksumType.Mod10IBM, ChecksumType.TwoMod10IBM, ChecksumType.Mod11And10IBM } },
			{ BarcodeType.Code_93, new ChecksumType[] { ChecksumType.None, ChecksumType.TwoMod47 } },
			{ BarcodeType.HIBC, new ChecksumType[] { ChecksumType.None, ChecksumType.TwoMod47 } },
			{ BarcodeType.UCC_128, new ChecksumType[] { ChecksumType.Mod103, ChecksumType.Mod10And10 } },
			{ BarcodeType.LOGMARS, new ChecksumType[] { ChecksumType.None, ChecksumType.Mod43 } },
			{ BarcodeType.PDF_417, new ChecksumType[] { ChecksumType.None } },
			{ BarcodeType.UPC_E0, new ChecksumType[] { ChecksumType.None, ChecksumType.Mod10 } },
			{ BarcodeType.UPC_E1, new ChecksumType[] { ChecksumType.None, ChecksumType.Mod10 } },
			{ BarcodeType.Code_128_Subset_A, new ChecksumType[] { ChecksumType.Mod103 } },
			{ BarcodeType.Code_128_Subset_B, new ChecksumType[] { ChecksumType.Mod103 } },
			{ BarcodeType.Code_128_Subset_C, new ChecksumType[] { ChecksumType.Mod103 } }
		};

		/// <summary>
		/// Loads the file at path, builds the new project and returns it. Every static image path
		/// from the file is combined with the logo folder and passed to imageHandler, and the
		/// returned string becomes the image source.
		/// </summary>
		public CardDesignProject Convert(string path, ConverterSettings settings, Func<string, string> imageHandler)
		{
			// The handler is checked before the file is touched, so a null handler fails before
			// any parsing starts.
			if (imageHandler == null)
			{
				throw new ArgumentNullException("imageHandler");
			}

			Project oldProject = LoadBadgeCreatorProject(path);
			// The logo folder is a LOGOS directory next to the file's parent folder. Example:
			// Badges\Designs\card.bdg resolves to Badges\LOGOS, because GetFullPath collapses the
			// .. segment.
			string baseImagePath = System.IO.Path.GetFullPath(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(path), @"..\LOGOS"));

			// The card size comes from the intermediate project, which already includes the page
			// margins. All optional card features start switched off, and only the magstripe can
			// be switched on below.
			CardDesignProject project = new CardDesignProject()
			{
				Name = System.IO.Path.GetFileName(path),
				CardWidth = MillimetersToDesignUnits(oldProject.CardWidth),
				CardHeight = MillimetersToDesignUnits(oldProject.CardHeight),
				HasIDChip = false,
				HasMagstripe = false,
				HasLaminate = false,
				HasOverlay = false,
				HasUV = false,
				IsSingleSided = oldProject.IsSingleSided
			};

			// create front ribbon
			project.FrontRibbon.RibbonType = RibbonType.Colour;
			// A card wider than tall is landscape; a square or taller card is portrait, and for
			// portrait the stored width and height are swapped. Example: 54 x 85.6 mm ends with
			// CardWidth 323.5 and CardHeight 204.1 units. Later steps that read project.CardWidth
			// see the swapped size, while the magstripe code uses oldProject's unswapped
			// millimetres.
			project.FrontRibbon.Orientation = oldProject.CardWidth > oldProject.CardHeight ? PrintOrientation.Landscape : PrintOrientation.Portrait;
			if (project.FrontRibbon.Orientation == PrintOrientation.Portrait)
			{
				// swap width and height
				double tempVal = project.CardWidth;
				project.CardWidth = project.CardHeight;
				project.CardHeight = tempVal;
			}
			// The XAML layer is registered in two places, under the ribbon's CardDesignLayer and
			// in the front document. IsMono is false here because the ribbon type was set to
			// Colour just above.
			var frontXamlLayer = new XamlDesignLayer()
			{
				Name = XamlDesignLayer.Design,
				IsMono = project.FrontRibbon.RibbonType == RibbonType.Mono
			};
			project.FrontRibbon.Layers.Add(new CardDesignLayer() { Name = XamlDesignLayer.Design, LayerType = RibbonLayerType.Design, XamlLayer = frontXamlLayer });
			project.FrontDocument.AddLayer(frontXamlLayer);
			// Runs after the portrait swap because the rectangle takes the card size, and before
			// the items so that it precedes them in the layer's element list.
			AddBackgroundColorRectangle(project, oldProject.Front.BackgroundColor, frontXamlLayer);
			// Items go onto the document's first layer. A failure converting one item is swallowed
			// there, so a side can end up with fewer elements than the file has items.
			AddElementsToLayer(project, oldProject.Front.Items, project.FrontDocument.Layers.FirstOrDefault(), baseImagePath, imageHandler, settings);

			// create back ribbon
			project.BackRibbon.RibbonType = RibbonType.Colour;
			// The back always takes the front orientation, so both sides share the single card
			// size computed above.
			project.BackRibbon.Orientation = project.FrontRibbon.Orientation;
			var backXamlLayer = new XamlDesignLayer() 
			{
				Name = XamlDesignLayer.Design,
				IsMono = project.BackRibbon.RibbonType == RibbonType.Mono
			};
			project.BackRibbon.Layers.Add(new CardDesignLayer() { Name = XamlDesignLayer.Design, LayerType = RibbonLayerType.Design, XamlLayer = backXamlLayer });
			project.BackDocument.AddLayer(backXamlLayer);
			AddBackgroundColorRectangle(project, oldProject.Back.BackgroundColor, backXamlLayer);
			AddElementsToLayer(project, oldProject.Back.Items, project.BackDocument.Layers.FirstOrDefault(), baseImagePath, imageHandler, settings);

			// if the card has magnetic stripe encoding, add a magstripe element
			if (oldProject.Encoding)
			{
				// HasMagstripe is set only when the file enables encoding. The stripe element goes
				// on the back design layer, and building its track strings may add date dynamic
				// fields to the project.
				project.HasMagstripe = true;
				var magstripeElement = CreateXamlMagstripeElementFromProject(project, oldProject, settings);
				project.BackDocument.GetLayer(XamlDesignLayer.Design).AddElement(magstripeElement);
			}

			// Runs last, after every element, the magstripe and all date dynamic fields are in
			// place.
			project.UpdateAutoGeneratedDynamicFields();
			return project;
		}

		/// <summary>
		/// Parses the file with Windows-1252 decoding into the intermediate Project. Sizes and
		/// positions are divided by 10 to give the millimetres that MillimetersToDesignUnits later
		/// expects. Page margins are added both to the card size and to every item position.
		/// </summary>
		private static Project LoadBadgeCreatorProject(string path)
		{
			IniDocument document = IniParser.ParseFile(path, new Windows1252Encoding());

			// All three sections are required, and a missing one aborts with a generic exception
			// before any value is read.
			if (!document.HasSection("Badge") || !document.HasSection("Page") || !document.HasSection("VersoBadge"))
			{
				throw new Exception("Invalid BadgeCreator file");
			}

			IniSection cardSection = document["Badge"];
			IniSection pageSection = document["Page"];
			IniSection versoSection = document["VersoBadge"];

			// Gallery is optional. When present it counts as true only for the exact string 1, as
			// Convert<bool> defines.
			if (cardSection.HasProperty("Gallery") && Convert<bool>(cardSection["Gallery"]))
			{
				throw new Exception("Conversion of gallery designs is not supported");
			}

			Project project = new Project();

			project.Front.BackgroundColor = Convert<Color>(cardSection["BackGround"]);
			project.Back.BackgroundColor = Convert<Color>(versoSection["BackGround"]);

			// The card is single-sided only when EditSide is exactly Frontside; a missing value or
			// any other spelling counts as double-sided.
			project.IsSingleSided = Convert<string>(cardSection["EditSide"]) == "Frontside";
			project.CardWidth = Convert<double>(cardSection["Width"]) / 10;
			project.CardHeight = Convert<double>(cardSection["Height"]) / 10;

			double leftMargin = Convert<double>(pageSection["LeftMargin"]) / 10;
			double rightMargin = Convert<double>(pageSection["RightMargin"]) / 10;
			double topMargin = Convert<double>(pageSection["TopMargin"]) / 10;
			double bottomMargin = Convert<double>(pageSection["BottomMargin"]) / 10;
			// Example: Width 856 with left and right margins of 20 gives 85.6 + 2 + 2 = 89.6 mm of
			// card width.
			project.CardWidth += leftMargin + rightMargin;
			project.CardHeight += topMargin + bottomMargin;

			// StripePosition is read as an enum, matching either a member name or its Description
			// attribute text.
			project.StripePosition = Convert<Project.MagstripePosition>(cardSection["StripePosition"]);
			project.Encoding = Convert<bool>(cardSection["Encoding"]);
			// The encoding file is opened only when Encoding is 1. It sits in an Encodes folder
			// next to the file's parent folder and is named from EncodeFile plus .ENC.
			if (project.Encoding)
			{
				project.EncodeFile = Convert<string>(cardSection["EncodeFile"]);
				string encodingBasePath = System.IO.Path.GetFullPath(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(path), @"..\Encodes"));
				project.MagstripeTracks = LoadBadgeCreatorMagstripeEncodingFile(System.IO.Path.Combine(encodingBasePath, project.EncodeFile + ".ENC"));
			}

			// Item sections are read as Item1 through ItemCount. Each section is parsed, shifted
			// by the left and top margins, and put on the front when BadgeSide is 0 and on the
			// back for any other value.
			int itemCount = Convert<int>(cardSection["ItemCount"]);

			for (int itemNr = 1; itemNr <= itemCount; itemNr++)
			{
				IniSection itemSection = document["Item" + itemNr];
				Item item = CreateItem(itemSection);
				// The card has grown by the margins, so shifting each item by the same amounts
				// keeps its place relative to the printable area.
				item.X += leftMargin;
				item.Y += topMargin;
				if (Convert<int>(itemSection["BadgeSide"]) == 0)
				{
					project.Front.Items.Add(item);
				}
				else
				{
					project.Back.Items.Add(item);
				}
			}

			return project;
		}

		/// <summary>
		/// Reads the .ENC INI file into exactly three tracks, numbered 1 to 3. Each track's fill
		/// character and fill target come from the Fillcharacter section, and its length, bits per
		/// character and density come from its own TrackN section.
		/// </summary>
		private static Track[] LoadBadgeCreatorMagstripeEncodingFile(string path)
		{
			IniDocument magstripeData = IniParser.ParseFile(path, new Windows1252Encoding());
			var fillCharData = magstripeData["Fillcharacter"];
			var tracks = Enumerable.Range(1, 3).Select(trackNumber =>
			{
				var trackData = magstripeData["Track" + trackNumber];
				return new Track
				{
					TrackNumber = trackNumber,
					FillChar = (char)Convert<int>(fillCharData["Track" + trackNumber]),
					FillUpTo = Convert<int>(fillCharData["FillOutTrack" + trackNumber]),
					Length = Convert<int>(trackData["Charlength"]),
					MagneticBitsPerCharacter = Convert<int>(trackData["MPC"]),
					BitsPerInch = Convert<int>(trackData["BPI"])
				};
			}).ToArray();

			// Field sections are numbered across all tracks: the total is the sum of the three
			// Fieldcount values, and each FieldN names its own track. Example: Fieldcounts of 2, 1
			// and 0 mean Field1 to Field3 are read.
			int fieldCount = Convert<int>(magstripeData["Track1"]["Fieldcount"]) + Convert<int>(magstripeData["Track2"]["Fieldcount"]) + Convert<int>(magstripeData["Track3"]["Fieldcount"]);
			for (int fieldNr = 1; fieldNr <= fieldCount; fieldNr++)
			{
				var fieldData = magstripeData["Field" + fieldNr];
				Track.DataField field = new Track.DataField();
				field.Number = Convert<int>(fieldData["Number"]);
				field.StartPosition = Convert<int>(fieldData["StartPosition"]);
				field.Length = Convert<int>(fieldData["Length"]);
				field.Type = Convert<Track.DataField.DataFieldType>(fieldData["Type"]);
				field.Data = Convert<string>(fieldData["Data"]);
				field.PrefixWithZero = Convert<bool>(fieldData["PrefixWithZero"]);
				if (field.Type == Track.DataField.DataFieldType.Date)
				{
					field.DateSettings = new Date();
					// These defaults apply only when a property is missing. A value that is
					// present but cannot be parsed still throws, because ignoreExceptions is
					// false.
					field.DateSettings.DateOrder = Convert<DateOrder>(fieldData["DateOrder"], false, DateOrder.MonthYear);
					field.DateSettings.DateSeparator = Convert<string>(fieldData["DateSep"], false, "NONE");
					// NONE means no separator and SPACE a single blank. Any other text is cut down
					// to its first character.
					if (field.DateSettings.DateSeparator == "NONE")
					{
						field.DateSettings.DateSeparator = "";
					}
					else if (field.DateSettings.DateSeparator == "SPACE")
					{
						field.DateSettings.DateSeparator = " ";
					}
					else
					{
						field.DateSettings.DateSeparator = field.DateSettings.DateSeparator != null ? field.DateSettings.DateSeparator.Substring(0, 1) : null;
					}
					// DateFormat packs three choices into bits: bit 0 picks the year format, bit 1
					// the day format, and the bits from 2 upward the month format. Example: the
					// default 4 gives year 0, day 0 and month 1; a value of 7 gives year 1, day 1
					// and month 1.
					int value = Convert<int>(fieldData["DateFormat"], false, 4);
					field.DateSettings.DateDayFormat = (DateDayFormat)((value >> 1) % 2);
					field.DateSettings.DateMonthFormat = (DateMonthFormat)(value >> 2);
					field.DateSettings.DateYearFormat = (DateYearFormat)(value % 2);
				}

				int tracknr = Convert<int>(fieldData["Tracknumber"]);
				// A field whose Tracknumber is outside 1 to 3 is parsed but then dropped.
				if (tracknr >= 1 && tracknr <= 3)
				{
					tracks[tracknr - 1].DataFields.Add(field);
				}
			}

			return tracks;
		}

		/// <summary>
		/// Converts each item to an element and adds it to the layer. It then renumbers the ZIndex
		/// of every element in the layer, including ones added earlier such as the background
		/// rectangle, to 0, 1, 2 and so on in their current ZIndex order.
		/// </summary>
		private static void AddElementsToLayer(
			CardDesignProject project, 
			IEnumerable<Item> items, 
			XamlDesignLayer layer, 
			string imagePath, 
			Func<string, string> imageHandler, 
			ConverterSettings settings)
		{
			foreach (var item in items)
			{
				// Any exception while converting or adding an item skips only that item. This
				// covers unsupported item or barcode types, unsupported dynamic image types and
				// failures inside imageHandler.
				try
				{
					var element = CreateXamlDesignElement(project, item, imagePath, imageHandler, settings);
					layer.AddElement(element);
				}
				catch (Exception)
				{
				}
			}

			// sort elements by ZIndex
			var sortedElements = layer.Elements.OrderBy(element => element.ZIndex).ToList();
			// OrderBy is stable, so elements with equal ZIndex keep their insertion order.
			// Example: values 5, -1, 5, 2 become 2, 0, 3, 1, so a background image set to -1 ends
			// up at 0, the lowest value.
			for (int n = 0; n < sortedElements.Count; n++)
			{
				sortedElements[n].ZIndex = n;
			}
		}

		/// <summary>
		/// Adds a borderless rectangle covering the whole card in the side's background colour.
		/// White and Colors.Transparent count as no background and add nothing. The rectangle uses
		/// the card size already swapped for portrait.
		/// </summary>
		private static void AddBackgroundColorRectangle(CardDesignProject project, Color color, XamlDesignLayer layer)
		{
			if (color != Colors.White && color != Colors.Transparent)
			{
				var bgColorRect = new XamlRectangleElement()
				{
					Left = 0,
					Top = 0,
					Width = project.CardWidth,
					Height = project.CardHeight,
					BackgroundColor = ColorUtils.ColorToXamlColor(color),
					Border = new XamlDesignElementBorder()
					{
						Thickness = 0
					}
				};

				layer.AddElement(bgColorRect);
			}
		}

		/// <summary>
		/// Picks the builder by the item's runtime type. Any other item type throws, and
		/// AddElementsToLayer then leaves the item out.
		/// </summary>
		private static XamlDesignElement CreateXamlDesignElement(CardDesignProject project, Item item, string imagePath, Func<string, string> imageHandler, ConverterSettings settings)
		{
			XamlDesignElement element = null;
			if (item is TextItem)
			{
				element = CreateXamlDesignElementFromTextItem(project, item as TextItem, settings);
			}
			else if (item is ImageItem)
			{
				element = CreateXamlDesignElementFromImageItem(item as ImageItem, imagePath, imageHandler);
			}
			else if (item is RectangleItem)
			{
				element = CreateXamlDesignElementFromRectangleItem(item as RectangleItem);
			}
			else if (item is CircleItem)
			{
				element = CreateXamlDesignElementFromCircleItem(item as CircleItem);
			}
			else if (item is BarcodeItem)
			{
				element = CreateXamlDesignElementFromBarcodeItem(item as BarcodeItem);
			}
			else if (item is Barcode2DItem)
			{
				element = CreateXamlDesignElementFromBarcode2DItem(item as Barcode2DItem);
			}
			else
			{
				// can't convert item, skip it
				throw new Exception(string.Format("Can't convert {0}", item.GetType().Name));
			}

			return element;
		}

		/// <summary>
		/// Copies name, layer, rotation, position and size from an item in millimetres to an
		/// element in design units. Angle is 360 minus the item's orientation, so 90 becomes 270
		/// and 0 becomes 360.
		/// </summary>
		private static void SetXamlElementProperties(XamlDesignElement element, Item item)
		{
			element.Name = item.Name;
			element.ZIndex = item.Layer;
			element.Angle = 360 - item.Orientation;
			element.Top = MillimetersToDesignUnits(item.Y);
			element.Left = MillimetersToDesignUnits(item.X);
			// For quarter turns the element takes the item's height as its width and the item's
			// width as its height. It is then shifted by half the difference so its centre stays
			// at the centre of the item's box. Example: a 40 x 10 mm item at 90 gives Width 37.8
			// and Height 151.2 units and an offset of -56.7, so Left grows by 56.7 and Top shrinks
			// by 56.7.
			if (item.Orientation == 90 || item.Orientation == 270)
			{
				element.Width = MillimetersToDesignUnits(item.Height);
				element.Height = MillimetersToDesignUnits(item.Width);
				double offset = (element.Width - element.Height) / 2;
				element.Left -= offset;
				element.Top += offset;
			}
			else
			{
				element.Width = MillimetersToDesignUnits(item.Width);
				element.Height = MillimetersToDesignUnits(item.Height);
			}

			element.Visible = true;
			element.Locked = false;
		}

		/// <summary>
		/// Builds a text element. Static text has its bar markers turned into line breaks and
		/// spaces, while dynamic text goes through ConvertDynamicText.
		/// </summary>
		private static XamlDesignElement CreateXamlDesignElementFromTextItem(CardDesignProject project, TextItem item, ConverterSettings settings)
		{
			var horizontalAlignmentMapping = new Dictionary<BadgeCreator.Items.HorizontalAlignment, System.Windows.HorizontalAlignment>()
			{
				{ BadgeCreator.Items.HorizontalAlignment.Left, System.Windows.HorizontalAlignment.Left },
				{ BadgeCreator.Items.HorizontalAlignment.Center, System.Windows.HorizontalAlignment.Center },
				{ BadgeCreator.Items.HorizontalAlignment.Right, System.Windows.HorizontalAlignment.Right }
			};

			XamlTextElement textElement = new XamlTextElement();
			SetXamlElementProperties(textElement, item);

			if (item.IsStatic)
			{
				// Double bars are replaced first so they become one line break rather than two
				// spaces. Example: A||B|C becomes A, a newline, then B C.
				textElement.Text = item.Text.Replace("||", "\n").Replace('|', ' ');
			}
			else
			{
				textElement.Text = ConvertDynamicText(item.Text);
			}

			// Only Date items have DateSettings. The dynamic field is named with the raw item
			// text, and the first item with a given name decides that field's format.
			if (item.DateSettings != null)
			{
				var dynamicField = CreateDynamicFieldForDate(item.DateSettings, item.Text, settings);

				// only add the dynamic field if it doesn't exist yet
				if (!project.DynamicFields.Any(field => field.Name == dynamicField.Name))
				{
					project.AddDynamicField(dynamicField);
				}
			}

			textElement.TextColor = ColorUtils.ColorToXamlColor(item.TextColor);
			textElement.FontFamily = settings.GetFontFamilyName(item.FontFamily);
			textElement.FontStyle = item.IsItalic ? FontStyles.Italic : FontStyles.Normal;
			textElement.FontWeight = item.IsBold ? FontWeights.Bold : FontWeights.Normal;
			// The file's font size is scaled by 1.3 before asking for the nearest size the
			// settings offer, so a size of 10 requests 13.
			textElement.FontSize = settings.GetNearestAvailableFontSize(item.FontSize * 1.3);
			textElement.TextDecorations = item.IsUnderline ? "underline" : null;
			textElement.AlignmentH = horizontalAlignmentMapping[item.HorizontalAlignment];
			// Text is always bottom-aligned vertically, and the file's FontBase value becomes the
			// bottom margin, reduced by 5 units.
			textElement.AlignmentV = System.Windows.VerticalAlignment.Bottom;
			textElement.WrapText = item.IsWordWrapEnabled;
			textElement.ClipContent = item.IsClippingEnabled;
			textElement.BackgroundColor = ColorUtils.ColorToXamlColor(item.BackgroundColor);
			textElement.MarginBottom = MillimetersToDesignUnits(item.BottomMargin) - 5;

			return textElement;
		}

		/// <summary>
		/// Chooses the element kind in this order. A dynamic logo wins whenever Dynamic Logo is
		/// set. Next comes a passport photo or signature element when there is no path but a
		/// dynamic type. Otherwise it builds a plain image from the full path under the logo
		/// folder.
		/// </summary>
		private static XamlDesignElement CreateXamlDesignElementFromImageItem(ImageItem item, string imagePath, Func<string, string> imageHandler)
		{
			XamlDesignElement element = null;

			if (item.IsDynamicLogo)
			{
				var dynamicLogo = new XamlDynamicLogoElement();
				element = dynamicLogo;
				// For a dynamic logo, the item's Path is used as the dynamic field name. Free
				// scaling maps to Zoom and every other scale mode to Uniform, and one empty logo
				// entry is added.
				dynamicLogo.DynamicFieldName = item.Path;
				dynamicLogo.StretchMode = item.ScaleMode == ScaleMode.Free ? XamlDynamicLogoElement.ImageStretchMode.Zoom : XamlDynamicLogoElement.ImageStretchMode.Uniform;
				dynamicLogo.DynamicLogos.Add(new XamlDynamicLogoElement.DynamicLogo());
			}
			else if (string.IsNullOrEmpty(item.Path) && item.DynamicType != DynamicImageType.None)
			{
				// image is a (dynamic) photo or (dynamic) signature, add appropriate element
				if (item.DynamicType == DynamicImageType.Photo || item.DynamicType == DynamicImageType.PhotoThumbnail)
				{
					element = new XamlPassportPhotoElement();
				}
				else if (item.DynamicType == DynamicImageType.Signature || item.DynamicType == DynamicImageType.SignatureThumbnail)
				{
					element = new XamlSignatureElement();
				}
				else
				{
					// can't convert, exit here
					throw new Exception(string.Format("Dynamic items of type {0} are not supported", item.DynamicType));
				}
			}
			else
			{
				// default image element
				var imageElement = new XamlImageElement();
				element = imageElement;
				imageElement.Source = imageHandler(System.IO.Path.Combine(imagePath, item.Path));
			}

			// Only Free leaves the ratio unlocked. The other formats lock it with fixed ratio
			// numbers, and Custom takes them from the file's Custom Format Width and Height.
			if (item.AspectRatio == AspectRatio.Free)
			{
				element.FixedHeightWidthRatio = false;
			}
			else
			{
				element.FixedHeightWidthRatio = true;
				if (item.AspectRatio == AspectRatio.ThreeByFour)
				{
					element.WidthRatio = 3;
					element.HeightRatio = 4;
				}
				else if (item.AspectRatio == AspectRatio.FourByOne)
				{
					element.WidthRatio = 4;
					element.HeightRatio = 1;
				}
				else if (item.AspectRatio == AspectRatio.Custom)
				{
					element.WidthRatio = item.AspectWidth;
					element.HeightRatio = item.AspectHeight;
				}
			}

			SetXamlElementProperties(element, item);

			// Runs after SetXamlElementProperties, which would otherwise overwrite ZIndex with the
			// item's layer. The value -1 makes the image sort first when AddElementsToLayer
			// renumbers.
			if (item.IsBackgroundImage)
			{
				element.ZIndex = -1;
			}

			return element;
		}

		private static XamlDesignElement CreateXamlDesignElementFromRectangleItem(RectangleItem item)
		{
			XamlRectangleElement rectangle = new XamlRectangleElement();
			SetXamlElementProperties(rectangle, item);
			// Solid rectangles are filled with the item colour, and hollow ones get the fixed fill
			// below. The border always uses the item colour and the line thickness converted from
			// millimetres.
			if (item.Solid)
			{
				rectangle.BackgroundColor = ColorUtils.ColorToXamlColor(item.Color);
			}
			else
			{
				rectangle.BackgroundColor = new XamlColor(0, 255, 255, 255);
			}

			rectangle.Border.Color = ColorUtils.ColorToXamlColor(item.Color);
			rectangle.Border.Thickness = MillimetersToDesignUnits(item.LineThickness);
			return rectangle;
		}

		private static XamlDesignElement CreateXamlDesignElementFromCircleItem(CircleItem item)
		{
			XamlEllipseElement ellipse = new XamlEllipseElement();
			SetXamlElementProperties(ellipse, item);
			// Follows the same fill and border rules as the rectangle. The ellipse's size comes
			// from the common Width and Height set by SetXamlElementProperties.
			if (item.Solid)
			{
				ellipse.BackgroundColor = ColorUtils.ColorToXamlColor(item.Color);
			}
			else
			{
				ellipse.BackgroundColor = new XamlColor(0, 255, 255, 255);
			}
			ellipse.Border.Color = ColorUtils.ColorToXamlColor(item.Color);
			ellipse.Border.Thickness = MillimetersToDesignUnits(item.LineThickness);
			return ellipse;
		}

		/// <summary>
		/// PDF_417 becomes a 2D element and skips the checksum logic. Every other type must be in
		/// barcodeTypeMapping, or NotImplementedException is thrown and AddElementsToLayer swallows
		/// it.
		/// </summary>
		private static XamlDesignElement CreateXamlDesignElementFromBarcodeItem(BarcodeItem item)
		{
			if (item.BarcodeType == BarcodeType.PDF_417)
			{
				// 2D barcode
				XamlBarcode2DElement barcode = new XamlBarcode2DElement();
				SetXamlElementProperties(barcode, item);
				barcode.Barcode2DType = XamlBarcode2DType.Pdf417;
				barcode.Value = ConvertDynamicText(item.Data);
				barcode.ShowLabel = item.LabelPosition != LabelPosition.Disabled;
				return barcode;
			}
			else if (!barcodeTypeMapping.ContainsKey(item.BarcodeType))
			{
				throw new NotImplementedException(string.Format("Barcode type {0} is not supported yet", item.BarcodeType));
			}

			XamlBarcodeElement barcodeElement = new XamlBarcodeElement();
			SetXamlElementProperties(barcodeElement, item);
			barcodeElement.BarcodeType = barcodeTypeMapping[item.BarcodeType];
			barcodeElement.Value = ConvertDynamicText(item.Data);
			barcodeElement.ShowLabel = item.LabelPosition != LabelPosition.Disabled;
			// The item's checksum kind is mapped first, falling back to Default when it has no
			// mapping. Then, if the XAML type lists its allowed methods and the choice is not
			// among them, the first allowed method is taken. Example: Code_128_Auto with Mod103
			// starts at Default and is replaced by the first allowed method whenever Default is
			// not in that list.
			XamlBarcodeErrorCheckMethod errorCheckMethod = XamlBarcodeErrorCheckMethod.Default;

			if (barcodeChecksumMapping.ContainsKey(item.ChecksumType))
			{
				errorCheckMethod = barcodeChecksumMapping[item.ChecksumType];
			}

			if (XamlBarcodeElement.BarcodeTypeToErrorCheckMethods.ContainsKey(barcodeElement.BarcodeType) && 
				!XamlBarcodeElement.BarcodeTypeToErrorCheckMethods[barcodeElement.BarcodeType].Contains(errorCheckMethod))
			{
				errorCheckMethod = XamlBarcodeElement.BarcodeTypeToErrorCheckMethods[barcodeElement.BarcodeType].FirstOrDefault();
			}

			barcodeElement.ErrorCheckMethod = errorCheckMethod;

			if (item.BarcodeType == BarcodeType.HIBC)
			{
				// a Code 39 barcode with '+' prefix and '0' suffix is a HIBC barcode
				barcodeElement.Value = "+" + barcodeElement.Value + "0";
			}

			return barcodeElement;
		}

		/// <summary>
		/// Works like the PDF_417 branch but never sets Barcode2DType, so the element keeps
		/// whatever 2D type it starts with.
		/// </summary>
		private static XamlDesignElement CreateXamlDesignElementFromBarcode2DItem(Barcode2DItem item)
		{
			XamlBarcode2DElement barcode = new XamlBarcode2DElement();
			SetXamlElementProperties(barcode, item);
			barcode.Value = ConvertDynamicText(item.Data);
			barcode.ShowLabel = item.LabelPosition != LabelPosition.Disabled;
			return barcode;
		}

		/// <summary>
		/// Builds the back-side stripe from the three tracks that
		/// LoadBadgeCreatorMagstripeEncodingFile always produces. The stripe spans the longer card
		/// side and is 0.4 x 96 = 38.4 units tall. By default it sits 20.928 units from the top
		/// edge, with ZIndex 10000 above the elements renumbered from 0.
		/// </summary>
		private static XamlMagstripeElement CreateXamlMagstripeElementFromProject(CardDesignProject project, Project oldProject, ConverterSettings settings)
		{
			XamlMagstripeElement magstripeElement = new XamlMagstripeElement();
			magstripeElement.Track1 = GetMagneticTrackString(project, oldProject.MagstripeTracks[0], settings);
			magstripeElement.Track2 = GetMagneticTrackString(project, oldProject.MagstripeTracks[1], settings);
			magstripeElement.Track3 = GetMagneticTrackString(project, oldProject.MagstripeTracks[2], settings);
			magstripeElement.CardSide = CardSide.Back;
			magstripeElement.Top = 20.928;
			magstripeElement.Left = 0;
			magstripeElement.Width = MillimetersToDesignUnits(Math.Max(oldProject.CardWidth, oldProject.CardHeight));
			magstripeElement.Height = 0.4 * 96;
			magstripeElement.ZIndex = 10000;
			// For portrait cards the box is turned on its side by swapping Top with Left and Width
			// with Height, and a Top stripe position mirrors it to the same distance from the
			// right edge. For landscape cards, Bottom mirrors it to the bottom edge. Example: a
			// card 54 mm tall gives Top = 204.09 - 20.928 - 38.4 = 144.77 units.
			if (oldProject.CardHeight > oldProject.CardWidth)
			{
				// the card is printed portrait
				double tempVal = magstripeElement.Top;
				magstripeElement.Top = magstripeElement.Left;
				magstripeElement.Left = tempVal;
				tempVal = magstripeElement.Width;
				magstripeElement.Width = magstripeElement.Height;
				magstripeElement.Height = tempVal;
				if (oldProject.StripePosition == Project.MagstripePosition.Top)
				{
					// stripe at top 
					magstripeElement.Left = MillimetersToDesignUnits(oldProject.CardWidth) - magstripeElement.Left - magstripeElement.Width;
				}
			}
			else if (oldProject.StripePosition == Project.MagstripePosition.Bottom)
			{
				// stripe at bottom
				magstripeElement.Top = MillimetersToDesignUnits(oldProject.CardHeight) - magstripeElement.Top - magstripeElement.Height;
			}

			return magstripeElement;
		}

		private static Item CreateItem(IniSection itemData)
		{
			try
			{
				string itemType = Convert<string>(itemData["Type"]);
				// The Type string selects the parser from CreateFunctionForItemType. An unknown
				// type throws KeyNotFoundException, which escapes LoadBadgeCreatorProject.
				return CreateFunctionForItemType[itemType](itemData);
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Reads the fields every item kind shares: the section name, plus position and size
		/// divided by 10 into millimetres. Orientation stays in degrees, and Layer later becomes
		/// the element's ZIndex.
		/// </summary>
		private static void SetCommonItemProperties(Item item, IniSection itemData)
		{
			item.Name = itemData.Name;
			item.X = Convert<double>(itemData["X"]) / 10;
			item.Y = Convert<double>(itemData["Y"]) / 10;
			item.Width = Convert<double>(itemData["Width"]) / 10;
			item.Height = Convert<double>(itemData["Height"]) / 10;
			item.Orientation = Convert<double>(itemData["Orientation"]);
			item.Layer = Convert<int>(itemData["Layer"]);
		}

		private static TextItem CreateTextItem(IniSection itemData)
		{
			TextItem item = new TextItem();
			SetCommonItemProperties(item, itemData);
			SetTextItemProperties(item, itemData);
			return item;
		}

		/// <summary>
		/// FontBase becomes the bottom margin in millimetres, and XtraHeight is added to the height
		/// already read by SetCommonItemProperties, so this must run after it.
		/// </summary>
		private static void SetTextItemProperties(TextItem item, IniSection itemData)
		{
			item.Text = Convert<string>(itemData["Data"]);
			item.IsStatic = Convert<bool>(itemData["Static"]);
			item.IsWordWrapEnabled = Convert<bool>(itemData["ItemWordwrap"]);
			item.IsClippingEnabled = Convert<bool>(itemData["Clipping"]);
			item.FontFamily = Convert<string>(itemData["FontName"]);
			item.FontSize = Convert<double>(itemData["FontSize"]);
			item.IsBold = Convert<bool>(itemData["FontBold"]);
			item.IsItalic = Convert<bool>(itemData["FontItalic"]);
			item.IsUnderline = Convert<bool>(itemData["FontUnderline"]);
			item.IsStrikeThrough = Convert<bool>(itemData["FontStrikeThru"]);
			item.HorizontalAlignment = (BadgeCreator.Items.HorizontalAlignment)Convert<int>(itemData["Alignment"]);
			item.BottomMargin = Convert<double>(itemData["FontBase"]) / 10;
			item.TextColor = Convert<Color>(itemData["Color"]);
			item.BackgroundColor = Convert<Color>(itemData["BackColor"]);
			item.Height += Convert<double>(itemData["XtraHeight"]) / 10;
			// The type is read straight from the section value, not through Convert. Only NONE is
			// translated for the separator here, while DateFormat bits are split the same way as
			// in the magstripe reader.
			if (itemData["Type"].Value == "Date")
			{
				item.DateSettings = new Date();
				// An unreadable DateOrder falls back to the enum's default value instead of
				// throwing.
				item.DateSettings.DateOrder = Convert<DateOrder>(itemData["DateOrder"], true);
				item.DateSettings.DateSeparator = Convert<string>(itemData["DateSep"]);
				if (item.DateSettings.DateSeparator == "NONE")
				{
					item.DateSettings.DateSeparator = "";
				}
				int value = Convert<int>(itemData["DateFormat"]);
				item.DateSettings.DateDayFormat = (DateDayFormat)((value >> 1) % 2);
				item.DateSettings.DateMonthFormat = (DateMonthFormat)(value >> 2);
				item.DateSettings.DateYearFormat = (DateYearFormat)(value % 2);
			}
		}

		/// <summary>
		/// Data holds either a dynamic image type number or a file path. If it parses as an int it
		/// becomes the dynamic type; otherwise the whole string becomes Path. Most properties below
		/// use ignoreExceptions, so missing or malformed values become defaults.
		/// </summary>
		private static ImageItem CreateImageItem(IniSection itemData)
		{
			var aspectRatioMapping = new Dictionary<string, AspectRatio>()
			{
				{ "3*4", AspectRatio.ThreeByFour },
				{ "4*1", AspectRatio.FourByOne },
				{ "Custom", AspectRatio.Custom },
				{ "Free", AspectRatio.Free }
			};

			ImageItem item = new ImageItem();
			SetCommonItemProperties(item, itemData);
			try
			{
				item.DynamicType = (DynamicImageType)Convert<int>(itemData["Data"]);
			}
			catch (Exception)
			{
				// item is an actual image, not a dynamic field
				item.Path = Convert<string>(itemData["Data"]);
			}
			item.ScaleType = (ScaleType)Convert<int>(itemData["ScaleType"], true);
			item.ScaleMode = (ScaleMode)Convert<int>(itemData["ScaleMode"], true);
			// A missing ImageFormat means Free. An unknown format string throws
			// KeyNotFoundException, which aborts the load.
			item.AspectRatio = aspectRatioMapping[Convert<string>(itemData["ImageFormat"], true) ?? "Free"];
			item.AspectWidth = Convert<int>(itemData["Custom Format Width"], true);
			item.AspectHeight = Convert<int>(itemData["Custom Format Height"], true);
			item.IsStatic = Convert<bool>(itemData["Static"]);
			item.IsDynamicLogo = Convert<bool>(itemData["Dynamic Logo"], true);
			item.IsBackgroundImage = Convert<bool>(itemData["BackgroundImage"], true);
			item.IsTransparent = Convert<bool>(itemData["Transparent"]);
			item.IsGhost = Convert<bool>(itemData["Ghost"], true);
			item.Brightness = Convert<int>(itemData["Brightness"], true);
			item.Contrast = Convert<int>(itemData["Contrast"], true);
			item.Gamma = Convert<int>(itemData["Gamma"], true);
			item.BorderColor = Convert<Color>(itemData["BorderColor"], true);
			item.BorderThickness = Convert<double>(itemData["BorderSize"], true) / 10.0;
			return item;
		}

		private static RectangleItem CreateRectangleItem(IniSection itemData)
		{
			RectangleItem item = new RectangleItem();
			SetCommonItemProperties(item, itemData);
			item.Color = Convert<Color>(itemData["Color"]);
			item.Solid = Convert<bool>(itemData["Solid"]);
			item.LineThickness = Convert<double>(itemData["LineThickness"]) / 10;
			return item;
		}

		private static CircleItem CreateCircleItem(IniSection itemData)
		{
			CircleItem item = new CircleItem();
			SetCommonItemProperties(item, itemData);
			item.Radius = Convert<double>(itemData["Radius"]) / 10;
			item.Color = Convert<Color>(itemData["Color"]);
			item.Solid = Convert<bool>(itemData["Solid"]);
			item.LineThickness = Convert<double>(itemData["LineThickness"]) / 10;
			return item;
		}

		private static LineItem CreateLineItem(IniSection itemData)
		{
			LineItem item = new LineItem();
			SetCommonItemProperties(item, itemData);
			// A Line Direction of 0 runs top-left to bottom-right; any other value gives the
			// opposite diagonal.
			item.Direction = Convert<int>(itemData["Line Direction"]) == 0 ? LineDirection.TopLeftToBottomRight : LineDirection.TopRightToBottomLeft;
			item.Color = Convert<Color>(itemData["Color"]);
			item.LineThickness = Convert<double>(itemData["LineThickness"]) / 10;
			return item;
		}

		private static BarcodeItem CreateBarcodeItem(IniSection itemData)
		{
			BarcodeItem item = new BarcodeItem();
			SetCommonItemProperties(item, itemData);
			SetBarCodeItemProperties(item, itemData);
			return item;
		}

		private static void SetBarCodeItemProperties(BarcodeItem item, IniSection itemData)
		{
			// Replaces the Orientation read by SetCommonItemProperties. Example: BarCodeRotation 3
			// gives 270 degrees.
			item.Orientation = Convert<double>(itemData["BarCodeRotation"]) * 90; // convert from old rotation format to new
			item.BarcodeType = (BarcodeType)Convert<int>(itemData["BarCodeType"]);
			item.HorizontalDensity = Convert<int>(itemData["BarCodeBarWidth"]);
			item.VerticalDensity = Convert<int>(itemData["BarCodeBarHeight"]);
			item.AspectRatio = Convert<int>(itemData["BarCodeRatio"]);
			item.StretchFactor = Convert<int>(itemData["BarCodeStretchFactor"]);
			item.Supplement = Convert<int>(itemData["BarCodeSupplement"]);
			item.Security = Convert<int>(itemData["BarCodeSecurity"]);
			item.Data = Convert<string>(itemData["Data"]);
			item.LabelPosition = (LabelPosition)Convert<int>(itemData["BarCodeHumanWhere"]);
			item.FontFamily = Convert<string>(itemData["BarCodeHumanFaceName"]);
			item.FontSize = Convert<int>(itemData["BarCodeHumanSize"]);
			// BarCodeHumanStyle works as a bit pair: 1 is bold, 2 italic, 3 both and 0 neither.
			int fontStyle = Convert<int>(itemData["BarCodeHumanStyle"]);
			item.IsBold = fontStyle == 1 || fontStyle == 3;
			item.IsItalic = fontStyle == 2 || fontStyle == 3;
			// The checksum number indexes the per-type list in barcodeChecksums. Types missing
			// from that table, or numbers past the end of the list, give Unknown.
			int checksumType = Convert<int>(itemData["BarCodeCheckSum"]);
			if (barcodeChecksums.ContainsKey(item.BarcodeType) && checksumType < barcodeChecksums[item.BarcodeType].Length)
			{
				item.ChecksumType = barcodeChecksums[item.BarcodeType][checksumType];
			}
			else
			{
				item.ChecksumType = ChecksumType.Unknown;
			}
		}

		/// <summary>
		/// Turns a BadgeCreator expression into template text. Parts joined by + are either quoted
		/// literals, copied without their quotes, or field names wrapped in braces. Example: "Name:
		/// " + First + Last becomes Name: {First}{Last}. Null or empty input gives an empty string.
		/// </summary>
		private static string ConvertDynamicText(string badgeCreatorText)
		{
			if (string.IsNullOrEmpty(badgeCreatorText))
			{
				return "";
			}

			string separator = "";

			// a plus sign joins tokens only outside a quoted literal
			var tokens = Regex.Split(badgeCreatorText, "(?<=^[^\"]*(?:\"[^\"]*\"[^\"]*)*)\\+");
			// Example: "a+b"+X splits into the two tokens "a+b" and X, which gives a+b{X}. Tokens
			// are trimmed, so spaces around + vanish while spaces inside quotes stay.
			string result = string.Join(separator, tokens.Select(token =>
			{
				token = token.Trim();
				if (token.StartsWith("\""))
				{
					// A literal without a closing quote keeps everything after its opening quote,
					// and a lone quote becomes empty.
					return token.Length > 1 && token.EndsWith("\"") ? token.Substring(1, token.Length - 2) : token.Substring(1);
				}
				else
				{
					return string.Format("{{{0}}}", token);
				}
			}));

			return result;
		}

		/// <summary>
		/// Wraps a .NET custom date pattern in a composite format string, then lets the settings
		/// turn that into the field's type name and text format. Doubled braces in the templates
		/// produce literal braces, so DayMonthYear with dd, MM, yyyy and separator - gives
		/// {0:dd-MM-yyyy}.
		/// </summary>
		private static CardDesignDynamicField CreateDynamicFieldForDate(Date dateSettings, string dynamicFieldName, ConverterSettings settings)
		{
			string dayFieldFormat = dateSettings.DateDayFormat == DateDayFormat.OneDigitIfPossible ? "d" : "dd";
			string yearFieldFormat = dateSettings.DateYearFormat == DateYearFormat.LastTwoDigits ? "yy" : "yyyy";
			string datePartSeparator = dateSettings.DateSeparator;
			// Quoting keeps the slash literal, because an unquoted / in a .NET date pattern stands
			// for the culture's date separator.
			if (datePartSeparator == "/")
			{
				// forward slash should be escaped
				datePartSeparator = "'/'";
			}
			
			// Capitalized and plain month names give the same pattern. Any other month format
			// keeps the numeric M.
			string monthFieldFormat = "M";
			if (dateSettings.DateMonthFormat == DateMonthFormat.TwoDigits)
			{
				monthFieldFormat = "MM";
			}
			else if (dateSettings.DateMonthFormat == DateMonthFormat.ShortName || dateSettings.DateMonthFormat == DateMonthFormat.ShortNameCapitalized)
			{
				monthFieldFormat = "MMM";
			}
			else if (dateSettings.DateMonthFormat == DateMonthFormat.FullName || dateSettings.DateMonthFormat == DateMonthFormat.FullNameCapitalized)
			{
				monthFieldFormat = "MMMM";
			}

			// An unrecognised order leaves the plain {0}, and Year uses no separator. An empty
			// separator runs the parts together, as in {0:ddMMyyyy}.
			string format = "{0}";
			if (dateSettings.DateOrder == DateOrder.DayMonthYear)
			{
				format = string.Format("{{0:{1}{0}{2}{0}{3}}}", datePartSeparator, dayFieldFormat, monthFieldFormat, yearFieldFormat);
			}
			else if (dateSettings.DateOrder == DateOrder.MonthDayYear)
			{
				format = string.Format("{{0:{1}{0}{2}{0}{3}}}", datePartSeparator, monthFieldFormat, dayFieldFormat, yearFieldFormat);
			}
			else if (dateSettings.DateOrder == DateOrder.YearMonthDay)
			{
				format = string.Format("{{0:{1}{0}{2}{0}{3}}}", datePartSeparator, yearFieldFormat, monthFieldFormat, dayFieldFormat);
			}
			else if (dateSettings.DateOrder == DateOrder.MonthYear)
			{
				format = string.Format("{{0:{1}{0}{2}}}", datePartSeparator, monthFieldFormat, yearFieldFormat);
			}
			else if (dateSettings.DateOrder == DateOrder.YearMonth)
			{
				format = string.Format("{{0:{1}{0}{2}}}", datePartSeparator, yearFieldFormat, monthFieldFormat);
			}
			else if (dateSettings.DateOrder == DateOrder.Year)
			{
				format = string.Format("{{0:{0}}}", yearFieldFormat);
			}

			var dynamicFieldFormat = settings.GetDynamicFieldFormat(DynamicFieldFormat.FieldType.Date, format);

			var dynamicField = new CardDesignDynamicField()
			{
				Name = dynamicFieldName,
				TypeName = dynamicFieldFormat.GetTypeName(),
				TextFormat = dynamicFieldFormat.Format
			};

			return dynamicField;
		}

		/// <summary>
		/// Concatenates the track's fields in order. Data and date fields become {name}
		/// placeholders, constants are copied, and counters become the fixed track-counter
		/// placeholder. Date fields also register a dynamic field named after the field data, and
		/// the first field with a given name wins.
		/// </summary>
		private static string GetMagneticTrackString(CardDesignProject project, Track track, ConverterSettings settings)
		{
			StringBuilder sb = new StringBuilder();
			foreach (var field in track.DataFields)
			{
				if (field.Type == Track.DataField.DataFieldType.DataField)
				{
					sb.Append("{" + field.Data + "}");
				}
				else if (field.Type == Track.DataField.DataFieldType.Date)
				{
					var dynamicField = CreateDynamicFieldForDate(field.DateSettings, field.Data, settings);

					// only add the dynamic field if it doesn't exist yet
					if (!project.DynamicFields.Any(f => f.Name == dynamicField.Name))
					{
						project.AddDynamicField(dynamicField);
					}

					sb.Append("{" + field.Data + "}");
				}
				else if (field.Type == Track.DataField.DataFieldType.Constant)
				{
					// Constants are cut to the field length, or left-padded with zeros when
					// shorter and PrefixWithZero is set. Example: 42 in a 5-character field gives
					// 00042, and 1234567 gives 12345.
					string val = field.Data;
					if (val.Length > field.Length)
					{
						val = val.Substring(0, field.Length);
					}
					else if (val.Length < field.Length && field.PrefixWithZero)
					{
						val = new string('0', field.Length - val.Length) + val;
					}
					sb.Append(val);
				}
				else if (field.Type == Track.DataField.DataFieldType.Counter)
				{
					sb.Append("{magstripe-track-counter}");
				}
			}

			// FillUpTo 1 means fill to the track's full length, any other value is itself the
			// target, and 0 adds nothing. The count uses the string as built, with placeholders at
			// their written length. Example: Length 40, FillUpTo 1 and 25 characters so far add 15
			// fill characters.
			int fillUpto = track.FillUpTo == 1 ? track.Length : track.FillUpTo;
			if (sb.Length < fillUpto)
			{
				sb.Append(new string(track.FillChar, fillUpto - sb.Length));
			}

			return sb.ToString();
		}

		// 1 milimeter = 3.77953 design units
		private static double MillimetersToDesignUnits(double millimeters)
		{
			// The factor is 96 units per inch divided by 25.4 mm per inch, so 85.6 mm gives about
			// 323.5 units.
			return millimeters * 3.77953;
		}

		/// <summary>
		/// A missing property returns defaultValue without parsing, whatever ignoreExceptions says.
		/// A present property goes to the string overload.
		/// </summary>
		private static T Convert<T>(IniProperty property, bool ignoreExceptions = false, T defaultValue = default(T))
		{
			if (property == null)
			{
				return defaultValue;
			}

			return Convert<T>(property.Value, ignoreExceptions, defaultValue);
		}

		/// <summary>
		/// Parses an INI string into T. Strings pass through unchanged, numbers parse with the
		/// current culture's format, and bool is true only for exactly 1. Colours are
		/// space-separated channel numbers, and enums match a member's Description text or name.
		/// With ignoreExceptions, any failure, including an unsupported T, returns defaultValue;
		/// otherwise the exception is rethrown.
		/// </summary>
		private static T Convert<T>(string s, bool ignoreExceptions = false, T defaultValue = default(T))
		{
			try
			{
				var targetType = typeof(T);
				if (targetType == typeof(string))
				{
					return (T)(object)s;
				}
				else if (targetType == typeof(int))
				{
					return (T)(object)int.Parse(s);
				}
				else if (targetType == typeof(bool))
				{
					return (T)(object)(s == "1");
				}
				else if (targetType == typeof(float))
				{
					return (T)(object)float.Parse(s);
				}
				else if (targetType == typeof(double))
				{
					return (T)(object)double.Parse(s);
				}
				else if (targetType == typeof(Color))
				{
					// An empty separator array splits on whitespace. Three numbers are R G B with
					// full alpha, and four are A R G B. The triple -1 -1 -1 becomes four zeros,
					// which gives a colour with alpha 0. Example: 255 0 0 gives opaque red.
					int[] parts = s.Split(new char[0]).Select(c => int.Parse(c)).ToArray();
					if (parts.Length == 3 && parts[0] == -1 && parts[1] == -1 && parts[2] == -1)
					{
						// no color
						parts = new int[4];
					}
					if (parts.Length == 3)
					{
						return (T)(object)Color.FromArgb(255, (byte)parts[0], (byte)parts[1], (byte)parts[2]);
					}
					else if (parts.Length == 4)
					{
						return (T)(object)Color.FromArgb((byte)parts[0], (byte)parts[1], (byte)parts[2], (byte)parts[3]);
					}
					else
					{
						throw new Exception("Invalid color format");
					}
				}
				else if (targetType.IsEnum)
				{
					// Each member is checked by its Description attribute and then its name, in
					// declaration order, and the first match wins.
					foreach (var field in targetType.GetFields())
					{
						var attribute = Attribute.GetCustomAttribute(field, typeof(System.ComponentModel.DescriptionAttribute)) as System.ComponentModel.DescriptionAttribute;
						if ((attribute != null && attribute.Description == s) || field.Name == s)
						{
							return (T)field.GetValue(null);
						}
					}
					throw new Exception(string.Format("Invalid {0} value", targetType.Name));
				}

				throw new NotImplementedException(string.Format("Target type {0} is not supported", targetType));
			}
			catch (Exception)
			{
				if (ignoreExceptions)
				{
					return defaultValue;
				}
				throw;
			}
		}
	}
}
