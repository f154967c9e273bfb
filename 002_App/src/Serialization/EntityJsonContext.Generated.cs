/*
 * Declares a System.Text.Json serializer context whose root types are ReportViewState, Well and
 * DailyReport, and sets up the static state it holds. defaultOptions is a JsonSerializerOptions
 * with library defaults, and defaultContext is an instance of this context built over a copy of
 * those options. The other 419 static fields each pass one Naming.StringPool entry through
 * JsonEncodedText.Encode, so each JSON property name is escaped and UTF-8 encoded once rather than
 * on every use. Static initializers run in the order written, so defaultOptions must stay above
 * defaultContext, and every name field is filled in after defaultContext exists.
 */
namespace Serialization
{
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Serialization.ReportViewState))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::VeldaNex.Core.Entities.Well))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::VeldaNex.Core.Entities.DailyReport))]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "8.0.14.22922")]
    internal partial class EntityJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Built with the parameterless constructor, so every setting keeps its library default.
        /// For example, PropertyNameCaseInsensitive is false, so "Id" and "id" count as different
        /// property names. Nothing here changes a setting after construction. Because it is static
        /// readonly, the reference can never be reassigned, but the object it points to could still
        /// be changed by code that can reach it.
        /// </summary>
        private static readonly global::System.Text.Json.JsonSerializerOptions defaultOptions = new();

        /// <summary>
        /// Needs defaultOptions to be initialized first: C# runs static field initializers from top
        /// to bottom, and the JsonSerializerOptions copy constructor throws ArgumentNullException
        /// when given null. Moving this line above the defaultOptions line would therefore break
        /// type initialization. The context gets a fresh copy of the options, so the options it
        /// uses are a separate instance from defaultOptions. Any code this constructor runs that
        /// reads the name fields below would see them still holding default JsonEncodedText values,
        /// because those initializers have not run yet at this point.
        /// </summary>
        private static readonly EntityJsonContext defaultContext = new EntityJsonContext(new global::System.Text.Json.JsonSerializerOptions(defaultOptions));

        /// <summary>
        /// From here to the end of the class, every field follows one pattern:
        /// JsonEncodedText.Encode applied to the string returned by one StringPool method. Encode
        /// throws ArgumentNullException for null and ArgumentException for text that is not valid
        /// UTF-16. An exception in any of these initializers makes the whole type's initialization
        /// fail with TypeInitializationException, after which every static member, including
        /// defaultContext, can no longer be used. A single bad pool entry therefore disables the
        /// entire context, not only the one property.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText savedAtUtcName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry160());
        private static readonly global::System.Text.Json.JsonEncodedText wellIdName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry161());
        /// <summary>
        /// Each JsonEncodedText holds both the escaped string, returned by ToString, and the
        /// matching UTF-8 bytes, exposed as EncodedUtf8Bytes. A name that needed escaping therefore
        /// has bytes that differ from its raw UTF-8 text. Comparing these bytes with
        /// Utf8JsonReader.ValueTextEquals, which compares against unescaped input, would fail to
        /// match for such a name.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText reportIdName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry162());
        private static readonly global::System.Text.Json.JsonEncodedText selectedTabName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry163());
        private static readonly global::System.Text.Json.JsonEncodedText lastDbUpdatedAtUtcName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry164());
        /// <summary>
        /// Unlike its neighbours, this field draws on entry 25 rather than the next entry in
        /// sequence; the surrounding fields continue at 165. No other field in this class reads
        /// entry 25. The string used is whatever that pool method returns, so renumbering or
        /// editing entry 25 changes this JSON name as well.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText wellName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry25());
        private static readonly global::System.Text.Json.JsonEncodedText reportName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry165());
        /// <summary>
        /// The casing of a field name here, such as KeyName beside unitName, does not decide how
        /// the JSON name is cased. The written text comes only from the pool string. Renaming a
        /// field changes nothing on the wire; only a change to the matching pool entry does.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText KeyName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry166());
        private static readonly global::System.Text.Json.JsonEncodedText LabelName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry167());
        private static readonly global::System.Text.Json.JsonEncodedText unitName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry168());
        private static readonly global::System.Text.Json.JsonEncodedText TargetMinName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry169());
        private static readonly global::System.Text.Json.JsonEncodedText TargetMaxName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry170());
        /// <summary>
        /// TypeName and TypeNameEncoded, further down, encode different pool entries (171 and 330).
        /// They need not hold the same text, so they cannot be merged or swapped without checking
        /// both entries.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText TypeName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry171());
        private static readonly global::System.Text.Json.JsonEncodedText SizeInName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry172());
        private static readonly global::System.Text.Json.JsonEncodedText ManufacturerName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry173());
        private static readonly global::System.Text.Json.JsonEncodedText BitNumberName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry174());
        /// <summary>
        /// The DepthOut and DepthIn fields are declared out before in. Declaration order only sets
        /// when each field is initialized. It has no effect on the order in which properties appear
        /// in any JSON written with them.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText DepthOutFtName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry175());
        private static readonly global::System.Text.Json.JsonEncodedText DepthInFtName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry176());
        private static readonly global::System.Text.Json.JsonEncodedText DescriptionName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry177());
        private static readonly global::System.Text.Json.JsonEncodedText odInName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry178());
        private static readonly global::System.Text.Json.JsonEncodedText weightLbPerFtName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry179());
        private static readonly global::System.Text.Json.JsonEncodedText idInName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry180());
        /// <summary>
        /// In every field named PropertyName followed by a number, that number equals the
        /// StringPool entry it encodes; for example, PropertyName181 reads TextEntry181. Keep the
        /// two numbers in step when editing, so the field can still be found from the entry number.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName181 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry181());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName182 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry182());
        private static readonly global::System.Text.Json.JsonEncodedText lengthFtName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry183());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName184 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry184());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName185 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry185());
        /// <summary>
        /// ActivityName through ContractorReportForName take consecutive entries 186 to 190, with
        /// PropertyName188 between them. That numbered field follows the same naming rule: the name
        /// gives the entry number and nothing about the text.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText ActivityName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry186());
        private static readonly global::System.Text.Json.JsonEncodedText ReportTimeName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry187());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName188 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry188());
        private static readonly global::System.Text.Json.JsonEncodedText ContractorName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry189());
        private static readonly global::System.Text.Json.JsonEncodedText ContractorReportForName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry190());
        /// <summary>
        /// This run, PropertyName191 to PropertyName197, covers seven consecutive pool entries with
        /// no descriptive field names. What each one writes can only be found by reading the
        /// matching StringPool method.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName191 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry191());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName192 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry192());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName193 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry193());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName194 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry194());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName195 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry195());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName196 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry196());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName197 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry197());
        /// <summary>
        /// idName, productName and usedName read entries 198 to 200. They are separate fields from
        /// wellIdName and reportIdName near the top, and no field here shares a pool entry with
        /// another. Changing one entry therefore never changes two fields at once.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText idName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry198());
        private static readonly global::System.Text.Json.JsonEncodedText productName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry199());
        private static readonly global::System.Text.Json.JsonEncodedText usedName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry200());
        /// <summary>
        /// PropertyName201 to PropertyName211 continue the numbered pattern over eleven consecutive
        /// entries, ending just before ProductsWriteName at entry 212.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName201 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry201());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName202 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry202());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName203 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry203());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName204 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry204());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName205 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry205());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName206 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry206());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName207 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry207());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName208 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry208());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName209 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry209());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName210 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry210());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName211 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry211());
        /// <summary>
        /// The "Write" in this field's name does not make it a different kind of value. Like every
        /// field here it is a JsonEncodedText, which can be passed to
        /// Utf8JsonWriter.WritePropertyName or compared against, just as the fields without that
        /// suffix can.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText ProductsWriteName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry212());
        /// <summary>
        /// The JsonName suffix on the six fields from here to waterMlJsonName (entries 213 to 218)
        /// marks no separate type or encoding. They are built exactly like every other field in the
        /// class.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText timeJsonName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry213());
        private static readonly global::System.Text.Json.JsonEncodedText depthFtJsonName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry214());
        private static readonly global::System.Text.Json.JsonEncodedText wetMassGJsonName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry215());
        private static readonly global::System.Text.Json.JsonEncodedText dryMassGJsonName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry216());
        private static readonly global::System.Text.Json.JsonEncodedText oilMlJsonName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry217());
        private static readonly global::System.Text.Json.JsonEncodedText waterMlJsonName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry218());
        /// <summary>
        /// Despite the Utf8Name suffix, these fields are not raw UTF-8 byte arrays. They are
        /// JsonEncodedText values like the rest, already escaped, with the UTF-8 form available
        /// through EncodedUtf8Bytes. The suffix runs through entries 219 to 244, with
        /// encodedRemarks at 232 breaking the naming pattern but not the numbering.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText reportDateUtf8Name = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry219());
        private static readonly global::System.Text.Json.JsonEncodedText reportNumberUtf8Name = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry220());
        private static readonly global::System.Text.Json.JsonEncodedText measuredDepthFtUtf8Name = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry221());
        private static readonly global::System.Text.Json.JsonEncodedText mudUtf8Name = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry222());
        private static readonly global::System.Text.Json.JsonEncodedText drillingUtf8Name = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry223());
        private static readonly global::System.Text.Json.JsonEncodedText volumeUtf8Name = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry224());
        private static readonly global::System.Text.Json.JsonEncodedText inventoryUtf8Name = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry225());
        private static readonly global::System.Text.Json.JsonEncodedText pumpUtf8Name = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry226());
        private static readonly global::System.Text.Json.JsonEncodedText concentrationUtf8Name = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry227());
        /// <summary>
        /// The field names in this part of the run are used as they stand. The text each one writes
        /// is set only by its pool entry (228, 229 and 230), not by the field name.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText calvorixMetaUtf8Name = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry228());
        private static readonly global::System.Text.Json.JsonEncodedText wellSheetUtf8Name = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry229());
        private static readonly global::System.Text.Json.JsonEncodedText fenmeRixUtf8Name = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry230());
        private static readonly global::System.Text.Json.JsonEncodedText recommendedTourTreatmentsUtf8Name = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry231());
        /// <summary>
        /// encodedRemarks follows a different naming style from its Utf8Name neighbours but is set
        /// up the same way, from entry 232. It sits between entries 231 and 233, keeping the
        /// sequence unbroken.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText encodedRemarks = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry232());
        private static readonly global::System.Text.Json.JsonEncodedText recapRemarksUtf8Name = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry233());
        private static readonly global::System.Text.Json.JsonEncodedText internalNotesUtf8Name = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry234());
        private static readonly global::System.Text.Json.JsonEncodedText notesUtf8Name = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry235());
        private static readonly global::System.Text.Json.JsonEncodedText handoverNotesUtf8Name = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry236());
        /// <summary>
        /// The lock and update fields read entries 237 to 239. Each only caches an encoded property
        /// name; nothing in this class reads or sets a lock state or a timestamp.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText isLockedUtf8Name = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry237());
        private static readonly global::System.Text.Json.JsonEncodedText lockedAtUtf8Name = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry238());
        private static readonly global::System.Text.Json.JsonEncodedText updatedAtUtf8Name = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry239());
        private static readonly global::System.Text.Json.JsonEncodedText volumePumpedBblUtf8Name = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry240());
        private static readonly global::System.Text.Json.JsonEncodedText ntuUtf8Name = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry241());
        private static readonly global::System.Text.Json.JsonEncodedText pumpRateBpmUtf8Name = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry242());
        private static readonly global::System.Text.Json.JsonEncodedText pressurePsiUtf8Name = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry243());
        /// <summary>
        /// isPresentUtf8Name, at entry 244, ends the Utf8Name run. From the next line on, the
        /// fields switch to PascalCase names ending in Name, starting at entry 245.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText isPresentUtf8Name = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry244());
        /// <summary>
        /// WobLbfName through RopFtPerHrName take entries 245 to 250, and ValueName follows at 251.
        /// Units that appear in field names, such as Lbf or FtPerHr, are part of the identifier
        /// only. Whether they appear in the JSON text depends on the pool strings.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText WobLbfName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry245());
        private static readonly global::System.Text.Json.JsonEncodedText RotatingWeightLbfName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry246());
        private static readonly global::System.Text.Json.JsonEncodedText SlackOffWeightLbfName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry247());
        private static readonly global::System.Text.Json.JsonEncodedText PickUpWeightLbfName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry248());
        private static readonly global::System.Text.Json.JsonEncodedText RpmName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry249());
        private static readonly global::System.Text.Json.JsonEncodedText RopFtPerHrName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry250());
        private static readonly global::System.Text.Json.JsonEncodedText ValueName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry251());
        /// <summary>
        /// The twelve encodedPrior fields here read entries 252 to 263. Further down, a second set
        /// with similar names plus a Name suffix reads entries 412 to 422. That later set has no
        /// counterpart for FootageFt, SurfaceLossBbl, SubsurfaceLossBbl, WasteBbl or WasteTonnes,
        /// so the two sets are not one-to-one, and a name change in one set is not carried over to
        /// the other.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText encodedPriorFootageFt = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry252());
        private static readonly global::System.Text.Json.JsonEncodedText encodedPriorMdFt = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry253());
        private static readonly global::System.Text.Json.JsonEncodedText encodedPriorHoleDrilledBbl = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry254());
        private static readonly global::System.Text.Json.JsonEncodedText encodedPriorBuiltBbl = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry255());
        private static readonly global::System.Text.Json.JsonEncodedText encodedPriorSurfaceLossBbl = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry256());
        private static readonly global::System.Text.Json.JsonEncodedText encodedPriorSubsurfaceLossBbl = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry257());
        private static readonly global::System.Text.Json.JsonEncodedText encodedPriorWasteBbl = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry258());
        /// <summary>
        /// encodedPriorWasteTonnes uses entry 259. Its neighbours on either side, WasteBbl at 258
        /// and WasteCost at 260, are separate entries, so each can be changed on its own.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText encodedPriorWasteTonnes = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry259());
        private static readonly global::System.Text.Json.JsonEncodedText encodedPriorWasteCost = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry260());
        private static readonly global::System.Text.Json.JsonEncodedText encodedPriorEquipmentCost = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry261());
        private static readonly global::System.Text.Json.JsonEncodedText encodedPriorFilteredBbl = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry262());
        private static readonly global::System.Text.Json.JsonEncodedText encodedPriorCartridges = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry263());
        /// <summary>
        /// The encoded...Name fields from here to encodedExtraTestsName (entries 264 to 275) have a
        /// matching encoded...Key set, entries 423 to 434, further down. The two sets line up name
        /// for name but read different entries, so they can hold different text.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText encodedSolidsUnitsName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry264());
        private static readonly global::System.Text.Json.JsonEncodedText encodedShakerScreensName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry265());
        private static readonly global::System.Text.Json.JsonEncodedText encodedScreenInventoryName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry266());
        private static readonly global::System.Text.Json.JsonEncodedText encodedLossClassesName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry267());
        private static readonly global::System.Text.Json.JsonEncodedText encodedBenchmarksName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry268());
        private static readonly global::System.Text.Json.JsonEncodedText encodedRetentionTestsName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry269());
        private static readonly global::System.Text.Json.JsonEncodedText encodedWasteName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry270());
        private static readonly global::System.Text.Json.JsonEncodedText encodedDisplacementName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry271());
        private static readonly global::System.Text.Json.JsonEncodedText encodedSpacersName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry272());
        private static readonly global::System.Text.Json.JsonEncodedText encodedFiltrationName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry273());
        private static readonly global::System.Text.Json.JsonEncodedText encodedMptTanksName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry274());
        private static readonly global::System.Text.Json.JsonEncodedText encodedExtraTestsName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry275());
        /// <summary>
        /// cumulativeName (entry 276) stands alone between the section-name run above and the Write
        /// run below, and no other field repeats its name.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText cumulativeName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry276());
        /// <summary>
        /// The twelve Write fields here, MediaWriteName through TotalsWriteName (entries 277 to
        /// 288), are paired by name with the twelve PropertyName fields MediaPropertyName through
        /// TotalsPropertyName (entries 436 to 447). Every field in both sets has the same type;
        /// only the entry numbers differ.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText MediaWriteName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry277());
        private static readonly global::System.Text.Json.JsonEncodedText MicronRatingWriteName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry278());
        private static readonly global::System.Text.Json.JsonEncodedText CartridgesUsedWriteName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry279());
        private static readonly global::System.Text.Json.JsonEncodedText HoursWriteName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry280());
        private static readonly global::System.Text.Json.JsonEncodedText VolumeFilteredWriteName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry281());
        private static readonly global::System.Text.Json.JsonEncodedText NtuInWriteName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry282());
        private static readonly global::System.Text.Json.JsonEncodedText NtuOutWriteName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry283());
        private static readonly global::System.Text.Json.JsonEncodedText CountByUsedWriteName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry284());
        private static readonly global::System.Text.Json.JsonEncodedText PackagesWriteName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry285());
        private static readonly global::System.Text.Json.JsonEncodedText ServicesWriteName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry286());
        private static readonly global::System.Text.Json.JsonEncodedText EngineeringWriteName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry287());
        private static readonly global::System.Text.Json.JsonEncodedText TotalsWriteName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry288());
        /// <summary>
        /// The ten cost fields here run from entry 289 to 298. The later Encoded fields match only
        /// the first eight, ProductCost through DailyTotal at entries 448 to 455. PreviousTotalName
        /// and CumulativeTotalName have no Encoded counterpart anywhere in the class.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText ProductCostName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry289());
        private static readonly global::System.Text.Json.JsonEncodedText PackageCostName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry290());
        private static readonly global::System.Text.Json.JsonEncodedText ServiceCostName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry291());
        private static readonly global::System.Text.Json.JsonEncodedText EngineeringCostName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry292());
        private static readonly global::System.Text.Json.JsonEncodedText SubtotalName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry293());
        /// <summary>
        /// TaxRatePercentName caches only the JSON name of a property. No tax rate or percentage is
        /// calculated or stored in this class.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText TaxRatePercentName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry294());
        private static readonly global::System.Text.Json.JsonEncodedText TaxName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry295());
        private static readonly global::System.Text.Json.JsonEncodedText DailyTotalName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry296());
        private static readonly global::System.Text.Json.JsonEncodedText PreviousTotalName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry297());
        private static readonly global::System.Text.Json.JsonEncodedText CumulativeTotalName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry298());
        /// <summary>
        /// The four leased and non-leased volume names read entries 299 to 302, and the Encoded
        /// versions further down read 458 to 461. Both sets follow the same order: leased received,
        /// leased returned, non-leased received, non-leased returned.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText LeasedReceivedBblName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry299());
        private static readonly global::System.Text.Json.JsonEncodedText LeasedReturnedBblName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry300());
        private static readonly global::System.Text.Json.JsonEncodedText NonLeasedReceivedBblName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry301());
        private static readonly global::System.Text.Json.JsonEncodedText NonLeasedReturnedBblName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry302());
        /// <summary>
        /// tankPropertyName and fluidPropertyName (303 and 304) have later namesakes tankJsonName
        /// and fluidJsonName (462 and 463). densityPpgName here and densityJsonName there follow
        /// the same pairing. As elsewhere, the two sets are separate entries.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText tankPropertyName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry303());
        private static readonly global::System.Text.Json.JsonEncodedText fluidPropertyName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry304());
        /// <summary>
        /// From densityPpgName to sandPercentName, entries 305 to 326 form one unbroken run of 22
        /// fields whose names suggest fluid-check readings. Each still holds only an encoded
        /// property name, not a reading or a unit conversion.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText densityPpgName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry305());
        private static readonly global::System.Text.Json.JsonEncodedText volumeBblName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry306());
        private static readonly global::System.Text.Json.JsonEncodedText sampleFromName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry307());
        private static readonly global::System.Text.Json.JsonEncodedText timeSampleTakenName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry308());
        private static readonly global::System.Text.Json.JsonEncodedText flowlineTempFName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry309());
        private static readonly global::System.Text.Json.JsonEncodedText mudWeightPpgName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry310());
        private static readonly global::System.Text.Json.JsonEncodedText funnelViscosityName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry311());
        private static readonly global::System.Text.Json.JsonEncodedText tempForPvFName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry312());
        private static readonly global::System.Text.Json.JsonEncodedText plasticViscosityName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry313());
        private static readonly global::System.Text.Json.JsonEncodedText yieldPointName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry314());
        /// <summary>
        /// The three gel fields use entries 315, 316 and 317, in the same order as their field
        /// names: 10 sec, 10 min, 30 min.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText gel10SecName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry315());
        private static readonly global::System.Text.Json.JsonEncodedText gel10MinName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry316());
        private static readonly global::System.Text.Json.JsonEncodedText gel30MinName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry317());
        private static readonly global::System.Text.Json.JsonEncodedText apiFiltrateName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry318());
        private static readonly global::System.Text.Json.JsonEncodedText apiCakeName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry319());
        /// <summary>
        /// tempHthpFName, hthpFiltrateName and hthpCakeName follow the same temperature, filtrate,
        /// cake order as tempForPvFName and the api fields above them, in entries 320 to 322.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText tempHthpFName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry320());
        private static readonly global::System.Text.Json.JsonEncodedText hthpFiltrateName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry321());
        private static readonly global::System.Text.Json.JsonEncodedText hthpCakeName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry322());
        private static readonly global::System.Text.Json.JsonEncodedText solidsPercentName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry323());
        private static readonly global::System.Text.Json.JsonEncodedText oilPercentName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry324());
        private static readonly global::System.Text.Json.JsonEncodedText waterPercentName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry325());
        private static readonly global::System.Text.Json.JsonEncodedText sandPercentName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry326());
        /// <summary>
        /// UnitPropertyName (entry 327) is a separate field from unitName near the top (entry 168).
        /// Matching them by field name alone could pick up a different JSON name.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText UnitPropertyName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry327());
        /// <summary>
        /// encodedNameBg, encodedNameBH and encodedNameBJ are used as they stand; the code gives no
        /// further meaning to their suffixes. They read entries 328, 329 and 333 and are built the
        /// same way as every other field.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText encodedNameBg = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry328());
        private static readonly global::System.Text.Json.JsonEncodedText encodedNameBH = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry329());
        private static readonly global::System.Text.Json.JsonEncodedText TypeNameEncoded = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry330());
        private static readonly global::System.Text.Json.JsonEncodedText calciumName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry331());
        private static readonly global::System.Text.Json.JsonEncodedText chloridesName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry332());
        private static readonly global::System.Text.Json.JsonEncodedText encodedNameBJ = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry333());
        private static readonly global::System.Text.Json.JsonEncodedText electricalStabilityName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry334());
        private static readonly global::System.Text.Json.JsonEncodedText brineDensityName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry335());
        /// <summary>
        /// Reserved and Spare field names carry no meaning in the code here. What they encode is
        /// decided only by their entries (336, 345, 346, 348 and 349 in this stretch), so removing
        /// one changes which JSON names are cached, whatever the field name says.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText ReservedNameOne = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry336());
        private static readonly global::System.Text.Json.JsonEncodedText lgsPercentName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry337());
        private static readonly global::System.Text.Json.JsonEncodedText solidsFromRetortName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry338());
        private static readonly global::System.Text.Json.JsonEncodedText owrOilPercentName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry339());
        private static readonly global::System.Text.Json.JsonEncodedText owrWaterPercentName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry340());
        /// <summary>
        /// apparentViscosityName through hardnessName read entries 341 to 344, in the same order as
        /// they are declared.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText apparentViscosityName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry341());
        private static readonly global::System.Text.Json.JsonEncodedText ecdPpgName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry342());
        private static readonly global::System.Text.Json.JsonEncodedText emulsionStabilityName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry343());
        private static readonly global::System.Text.Json.JsonEncodedText hardnessName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry344());
        private static readonly global::System.Text.Json.JsonEncodedText SpareNameA = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry345());
        private static readonly global::System.Text.Json.JsonEncodedText SpareNameB = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry346());
        /// <summary>
        /// nPowerLawName (entry 347) sits between two pairs of Spare fields. Its entry number is
        /// consecutive with theirs, so the sequence 345 to 349 is unbroken.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText nPowerLawName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry347());
        private static readonly global::System.Text.Json.JsonEncodedText SpareNameC = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry348());
        private static readonly global::System.Text.Json.JsonEncodedText SpareNameD = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry349());
        /// <summary>
        /// The six fann fields take entries 350 to 355, in the order 600, 300, 200, 100, 6, 3,
        /// matching the descending numbers in their names. Their declaration order only decides the
        /// order in which they are initialized.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText fann600Name = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry350());
        private static readonly global::System.Text.Json.JsonEncodedText fann300Name = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry351());
        private static readonly global::System.Text.Json.JsonEncodedText fann200Name = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry352());
        private static readonly global::System.Text.Json.JsonEncodedText fann100Name = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry353());
        private static readonly global::System.Text.Json.JsonEncodedText fann6Name = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry354());
        private static readonly global::System.Text.Json.JsonEncodedText fann3Name = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry355());
        /// <summary>
        /// The four CEC and specific-gravity names here (entries 356 to 359) have EncodedName
        /// counterparts at 515 to 518, again in the same order: shale, bentonite, hgs, lgs.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText shaleCecLbName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry356());
        private static readonly global::System.Text.Json.JsonEncodedText bentoniteCecLbName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry357());
        private static readonly global::System.Text.Json.JsonEncodedText hgsSpecificGravityName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry358());
        private static readonly global::System.Text.Json.JsonEncodedText lgsSpecificGravityName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry359());
        /// <summary>
        /// MudTypeName opens a run where Mud and Brine fields alternate from entry 361 on: each Mud
        /// field takes an odd entry and the Brine field that follows takes the next even one. For
        /// example, MudPhName is 369 and BrinePhName is 370. BrineOwrOilName at 376 ends the pairs.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText MudTypeName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry360());
        private static readonly global::System.Text.Json.JsonEncodedText MudMwPpgName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry361());
        private static readonly global::System.Text.Json.JsonEncodedText BrineMwPpgName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry362());
        private static readonly global::System.Text.Json.JsonEncodedText MudFunnelViscSecName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry363());
        private static readonly global::System.Text.Json.JsonEncodedText BrineFunnelViscSecName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry364());
        private static readonly global::System.Text.Json.JsonEncodedText MudYieldPointName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry365());
        private static readonly global::System.Text.Json.JsonEncodedText BrineYieldPointName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry366());
        private static readonly global::System.Text.Json.JsonEncodedText MudApiFiltrateMlName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry367());
        private static readonly global::System.Text.Json.JsonEncodedText BrineApiFiltrateMlName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry368());
        private static readonly global::System.Text.Json.JsonEncodedText MudPhName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry369());
        private static readonly global::System.Text.Json.JsonEncodedText BrinePhName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry370());
        private static readonly global::System.Text.Json.JsonEncodedText MudHthpFiltrateMlName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry371());
        private static readonly global::System.Text.Json.JsonEncodedText BrineHthpFiltrateMlName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry372());
        private static readonly global::System.Text.Json.JsonEncodedText MudLgsPercentName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry373());
        private static readonly global::System.Text.Json.JsonEncodedText BrineLgsPercentName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry374());
        private static readonly global::System.Text.Json.JsonEncodedText MudOwrOilName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry375());
        private static readonly global::System.Text.Json.JsonEncodedText BrineOwrOilName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry376());
        /// <summary>
        /// The SpareEncodedName numbers do not track pool entries; SpareEncodedName01 reads entry
        /// 377, not entry 1. MdFtName, at entry 389, sits where a thirteenth spare would fall, and
        /// the spare numbering then resumes at 14.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText SpareEncodedName01 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry377());
        private static readonly global::System.Text.Json.JsonEncodedText SpareEncodedName02 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry378());
        private static readonly global::System.Text.Json.JsonEncodedText SpareEncodedName03 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry379());
        private static readonly global::System.Text.Json.JsonEncodedText SpareEncodedName04 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry380());
        private static readonly global::System.Text.Json.JsonEncodedText SpareEncodedName05 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry381());
        private static readonly global::System.Text.Json.JsonEncodedText SpareEncodedName06 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry382());
        private static readonly global::System.Text.Json.JsonEncodedText SpareEncodedName07 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry383());
        private static readonly global::System.Text.Json.JsonEncodedText SpareEncodedName08 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry384());
        private static readonly global::System.Text.Json.JsonEncodedText SpareEncodedName09 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry385());
        private static readonly global::System.Text.Json.JsonEncodedText SpareEncodedName10 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry386());
        private static readonly global::System.Text.Json.JsonEncodedText SpareEncodedName11 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry387());
        private static readonly global::System.Text.Json.JsonEncodedText SpareEncodedName12 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry388());
        /// <summary>
        /// MdFtName reads entry 389, which lies inside the spare run. Moving it or renaming it
        /// would not change any other spare field's entry.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText MdFtName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry389());
        private static readonly global::System.Text.Json.JsonEncodedText SpareEncodedName14 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry390());
        private static readonly global::System.Text.Json.JsonEncodedText SpareEncodedName15 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry391());
        private static readonly global::System.Text.Json.JsonEncodedText SpareEncodedName16 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry392());
        private static readonly global::System.Text.Json.JsonEncodedText SpareEncodedName17 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry393());
        /// <summary>
        /// PropertyName394 to PropertyName397 follow the numbered rule: each number is the entry it
        /// reads.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName394 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry394());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName395 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry395());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName396 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry396());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName397 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry397());
        /// <summary>
        /// encodedNameAlt (entry 398) is followed by eleven Spare letter fields, SpareNameE to
        /// SpareNameO, at entries 399 to 409. These continue the letter sequence that SpareNameA to
        /// SpareNameD started above.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText encodedNameAlt = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry398());
        private static readonly global::System.Text.Json.JsonEncodedText SpareNameE = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry399());
        private static readonly global::System.Text.Json.JsonEncodedText SpareNameF = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry400());
        private static readonly global::System.Text.Json.JsonEncodedText SpareNameG = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry401());
        private static readonly global::System.Text.Json.JsonEncodedText SpareNameH = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry402());
        private static readonly global::System.Text.Json.JsonEncodedText SpareNameI = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry403());
        private static readonly global::System.Text.Json.JsonEncodedText SpareNameJ = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry404());
        private static readonly global::System.Text.Json.JsonEncodedText SpareNameK = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry405());
        private static readonly global::System.Text.Json.JsonEncodedText SpareNameL = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry406());
        private static readonly global::System.Text.Json.JsonEncodedText SpareNameM = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry407());
        private static readonly global::System.Text.Json.JsonEncodedText SpareNameN = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry408());
        private static readonly global::System.Text.Json.JsonEncodedText SpareNameO = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry409());
        /// <summary>
        /// CaptionName and catalogServicesKey read entries 410 and 411, just before the second set
        /// of encodedPrior names begins at 412.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText CaptionName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry410());
        private static readonly global::System.Text.Json.JsonEncodedText catalogServicesKey = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry411());
        /// <summary>
        /// This second encodedPrior set has a Name suffix and covers MdFt, HoleDrilledBbl,
        /// BuiltBbl, WasteCost, EquipmentCost, FilteredBbl and Cartridges. It is broken up by
        /// adjustedName, two Reserved fields and CellNameText at entries 415 to 418.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText encodedPriorMdFtName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry412());
        private static readonly global::System.Text.Json.JsonEncodedText encodedPriorHoleDrilledBblName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry413());
        private static readonly global::System.Text.Json.JsonEncodedText encodedPriorBuiltBblName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry414());
        private static readonly global::System.Text.Json.JsonEncodedText adjustedName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry415());
        private static readonly global::System.Text.Json.JsonEncodedText ReservedNameThree = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry416());
        private static readonly global::System.Text.Json.JsonEncodedText ReservedNameFour = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry417());
        private static readonly global::System.Text.Json.JsonEncodedText CellNameText = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry418());
        private static readonly global::System.Text.Json.JsonEncodedText encodedPriorWasteCostName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry419());
        private static readonly global::System.Text.Json.JsonEncodedText encodedPriorEquipmentCostName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry420());
        private static readonly global::System.Text.Json.JsonEncodedText encodedPriorFilteredBblName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry421());
        private static readonly global::System.Text.Json.JsonEncodedText encodedPriorCartridgesName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry422());
        /// <summary>
        /// The Key-suffixed set, entries 423 to 434, mirrors encodedSolidsUnitsName through
        /// encodedExtraTestsName above in the same order. buildOneAltName then follows at 435.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText encodedSolidsUnitsKey = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry423());
        private static readonly global::System.Text.Json.JsonEncodedText encodedShakerScreensKey = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry424());
        private static readonly global::System.Text.Json.JsonEncodedText encodedScreenInventoryKey = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry425());
        private static readonly global::System.Text.Json.JsonEncodedText encodedLossClassesKey = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry426());
        private static readonly global::System.Text.Json.JsonEncodedText encodedBenchmarksKey = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry427());
        private static readonly global::System.Text.Json.JsonEncodedText encodedRetentionTestsKey = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry428());
        private static readonly global::System.Text.Json.JsonEncodedText encodedWasteKey = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry429());
        private static readonly global::System.Text.Json.JsonEncodedText encodedDisplacementKey = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry430());
        private static readonly global::System.Text.Json.JsonEncodedText encodedSpacersKey = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry431());
        private static readonly global::System.Text.Json.JsonEncodedText encodedFiltrationKey = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry432());
        private static readonly global::System.Text.Json.JsonEncodedText encodedMptTanksKey = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry433());
        private static readonly global::System.Text.Json.JsonEncodedText encodedExtraTestsKey = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry434());
        private static readonly global::System.Text.Json.JsonEncodedText buildOneAltName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry435());
        /// <summary>
        /// The twelve PropertyName-suffixed fields here, entries 436 to 447, pair with the
        /// Write-suffixed set above in the same order, Media first and Totals last.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText MediaPropertyName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry436());
        private static readonly global::System.Text.Json.JsonEncodedText MicronRatingPropertyName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry437());
        private static readonly global::System.Text.Json.JsonEncodedText CartridgesUsedPropertyName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry438());
        private static readonly global::System.Text.Json.JsonEncodedText HoursPropertyName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry439());
        private static readonly global::System.Text.Json.JsonEncodedText VolumeFilteredPropertyName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry440());
        private static readonly global::System.Text.Json.JsonEncodedText NtuInPropertyName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry441());
        private static readonly global::System.Text.Json.JsonEncodedText NtuOutPropertyName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry442());
        private static readonly global::System.Text.Json.JsonEncodedText CountByUsedPropertyName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry443());
        private static readonly global::System.Text.Json.JsonEncodedText PackagesPropertyName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry444());
        private static readonly global::System.Text.Json.JsonEncodedText ServicesPropertyName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry445());
        private static readonly global::System.Text.Json.JsonEncodedText EngineeringPropertyName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry446());
        private static readonly global::System.Text.Json.JsonEncodedText TotalsPropertyName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry447());
        /// <summary>
        /// These eight Encoded cost fields read entries 448 to 455. IncDegName and AziDegName
        /// follow at 456 and 457, before the leased volume set resumes.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText ProductCostEncoded = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry448());
        private static readonly global::System.Text.Json.JsonEncodedText PackageCostEncoded = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry449());
        private static readonly global::System.Text.Json.JsonEncodedText ServiceCostEncoded = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry450());
        private static readonly global::System.Text.Json.JsonEncodedText EngineeringCostEncoded = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry451());
        private static readonly global::System.Text.Json.JsonEncodedText SubtotalEncoded = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry452());
        private static readonly global::System.Text.Json.JsonEncodedText TaxRatePercentEncoded = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry453());
        private static readonly global::System.Text.Json.JsonEncodedText TaxEncoded = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry454());
        private static readonly global::System.Text.Json.JsonEncodedText DailyTotalEncoded = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry455());
        private static readonly global::System.Text.Json.JsonEncodedText IncDegName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry456());
        private static readonly global::System.Text.Json.JsonEncodedText AziDegName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry457());
        private static readonly global::System.Text.Json.JsonEncodedText LeasedReceivedBblEncoded = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry458());
        private static readonly global::System.Text.Json.JsonEncodedText LeasedReturnedBblEncoded = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry459());
        private static readonly global::System.Text.Json.JsonEncodedText NonLeasedReceivedBblEncoded = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry460());
        private static readonly global::System.Text.Json.JsonEncodedText NonLeasedReturnedBblEncoded = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry461());
        private static readonly global::System.Text.Json.JsonEncodedText tankJsonName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry462());
        private static readonly global::System.Text.Json.JsonEncodedText fluidJsonName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry463());
        private static readonly global::System.Text.Json.JsonEncodedText densityJsonName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry464());
        /// <summary>
        /// Despite its name, propertyNameBytes08 is a JsonEncodedText, not a byte array. It reads
        /// entry 465, after the tank, fluid and density JsonName fields.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText propertyNameBytes08 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry465());
        /// <summary>
        /// The three BblKey fields and bblKey read entries 466 to 469. They are followed by
        /// numbered fields PropertyName470 to PropertyName478, which again use their own number as
        /// their entry.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText cumulativeLeasedBblKey = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry466());
        private static readonly global::System.Text.Json.JsonEncodedText volumeDifferenceBblKey = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry467());
        private static readonly global::System.Text.Json.JsonEncodedText priorCumulativeLeasedBblKey = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry468());
        private static readonly global::System.Text.Json.JsonEncodedText bblKey = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry469());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName470 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry470());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName471 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry471());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName472 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry472());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName473 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry473());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName474 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry474());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName475 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry475());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName476 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry476());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName477 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry477());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName478 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry478());
        /// <summary>
        /// The ten volume names from holeBblName to endMinusCircBblName read entries 479 to 488. No
        /// volume is calculated here; for example, nothing subtracts one value from another to get
        /// an end-minus-circulating figure.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText holeBblName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry479());
        private static readonly global::System.Text.Json.JsonEncodedText pitBblName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry480());
        private static readonly global::System.Text.Json.JsonEncodedText circulatingBblName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry481());
        private static readonly global::System.Text.Json.JsonEncodedText startVolBblName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry482());
        private static readonly global::System.Text.Json.JsonEncodedText additionBblName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry483());
        private static readonly global::System.Text.Json.JsonEncodedText lossBblName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry484());
        private static readonly global::System.Text.Json.JsonEncodedText fromStorageBblName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry485());
        private static readonly global::System.Text.Json.JsonEncodedText toStorageBblName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry486());
        private static readonly global::System.Text.Json.JsonEncodedText endVolBblName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry487());
        private static readonly global::System.Text.Json.JsonEncodedText endMinusCircBblName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry488());
        /// <summary>
        /// sourceName through ticketName, entries 489 to 497, cover the waste-handling field names.
        /// Each is cached the same way, with no validation of the data that will later sit under
        /// it.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText sourceName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry489());
        private static readonly global::System.Text.Json.JsonEncodedText handlingName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry490());
        private static readonly global::System.Text.Json.JsonEncodedText facilityName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry491());
        private static readonly global::System.Text.Json.JsonEncodedText weightTonnesName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry492());
        private static readonly global::System.Text.Json.JsonEncodedText loadsName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry493());
        private static readonly global::System.Text.Json.JsonEncodedText carrierName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry494());
        private static readonly global::System.Text.Json.JsonEncodedText transportCostName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry495());
        private static readonly global::System.Text.Json.JsonEncodedText disposalCostName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry496());
        private static readonly global::System.Text.Json.JsonEncodedText ticketName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry497());
        /// <summary>
        /// PropertyName498 to PropertyName514 form the longest numbered run, seventeen fields, each
        /// one reading the entry that matches its number.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName498 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry498());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName499 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry499());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName500 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry500());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName501 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry501());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName502 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry502());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName503 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry503());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName504 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry504());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName505 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry505());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName506 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry506());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName507 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry507());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName508 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry508());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName509 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry509());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName510 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry510());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName511 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry511());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName512 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry512());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName513 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry513());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName514 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry514());
        private static readonly global::System.Text.Json.JsonEncodedText shaleCecEncodedName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry515());
        private static readonly global::System.Text.Json.JsonEncodedText bentoniteCecEncodedName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry516());
        private static readonly global::System.Text.Json.JsonEncodedText hgsSpecificGravityEncodedName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry517());
        private static readonly global::System.Text.Json.JsonEncodedText lgsSpecificGravityEncodedName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry518());
        /// <summary>
        /// SpareEncodedName18 (entry 519) is followed by the engineer and contact name fields at
        /// 520 to 523. These hold JSON property names only, never the contact values themselves.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText SpareEncodedName18 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry519());
        private static readonly global::System.Text.Json.JsonEncodedText EngineerName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry520());
        private static readonly global::System.Text.Json.JsonEncodedText CellPhoneName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry521());
        private static readonly global::System.Text.Json.JsonEncodedText OfficePhoneName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry522());
        private static readonly global::System.Text.Json.JsonEncodedText EmailName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry523());
        /// <summary>
        /// DrillingIntervalName, FormationName and DepthDrilledFtName read entries 524 to 526.
        /// SpareEncodedName26 to SpareEncodedName34 then take entries 527 to 535, and no fields
        /// numbered 19 to 25 exist between them.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText DrillingIntervalName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry524());
        private static readonly global::System.Text.Json.JsonEncodedText FormationName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry525());
        private static readonly global::System.Text.Json.JsonEncodedText DepthDrilledFtName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry526());
        private static readonly global::System.Text.Json.JsonEncodedText SpareEncodedName26 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry527());
        private static readonly global::System.Text.Json.JsonEncodedText SpareEncodedName27 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry528());
        private static readonly global::System.Text.Json.JsonEncodedText SpareEncodedName28 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry529());
        private static readonly global::System.Text.Json.JsonEncodedText SpareEncodedName29 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry530());
        private static readonly global::System.Text.Json.JsonEncodedText SpareEncodedName30 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry531());
        private static readonly global::System.Text.Json.JsonEncodedText SpareEncodedName31 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry532());
        private static readonly global::System.Text.Json.JsonEncodedText SpareEncodedName32 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry533());
        private static readonly global::System.Text.Json.JsonEncodedText SpareEncodedName33 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry534());
        private static readonly global::System.Text.Json.JsonEncodedText SpareEncodedName34 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry535());
        /// <summary>
        /// The three planned-value names (entries 536 to 538) come before the section names
        /// encodedGeneral through encodedFormations at 539 to 547, in the order the fields are
        /// declared.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText encodedPlannedMdFt = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry536());
        private static readonly global::System.Text.Json.JsonEncodedText encodedPlannedTvdFt = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry537());
        private static readonly global::System.Text.Json.JsonEncodedText encodedPlannedMwPpg = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry538());
        private static readonly global::System.Text.Json.JsonEncodedText encodedGeneral = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry539());
        private static readonly global::System.Text.Json.JsonEncodedText encodedCasedHole = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry540());
        private static readonly global::System.Text.Json.JsonEncodedText encodedOpenHole = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry541());
        private static readonly global::System.Text.Json.JsonEncodedText encodedDrillString = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry542());
        private static readonly global::System.Text.Json.JsonEncodedText encodedBit = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry543());
        private static readonly global::System.Text.Json.JsonEncodedText encodedNozzles32nd = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry544());
        private static readonly global::System.Text.Json.JsonEncodedText encodedTfaIn2 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry545());
        private static readonly global::System.Text.Json.JsonEncodedText encodedSurvey = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry546());
        private static readonly global::System.Text.Json.JsonEncodedText encodedFormations = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry547());
        private static readonly global::System.Text.Json.JsonEncodedText SpareNameP = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry548());
        /// <summary>
        /// After SpareNameP (548), BottomMdFtName, LithologyCodeName and DisplayNameName read
        /// entries 549 to 551.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText BottomMdFtName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry549());
        private static readonly global::System.Text.Json.JsonEncodedText LithologyCodeName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry550());
        private static readonly global::System.Text.Json.JsonEncodedText DisplayNameName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry551());
        /// <summary>
        /// CellName through OperandCellsName read entries 552 to 560. Their names suggest a
        /// cell-mapping record with a destination, a source unit, an original value, a note, a
        /// part, an include flag, a transform and operand cells, but only the property names are
        /// cached here.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText CellName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry552());
        private static readonly global::System.Text.Json.JsonEncodedText DestinationName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry553());
        private static readonly global::System.Text.Json.JsonEncodedText SourceUnitName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry554());
        private static readonly global::System.Text.Json.JsonEncodedText OriginalValueName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry555());
        private static readonly global::System.Text.Json.JsonEncodedText NoteName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry556());
        private static readonly global::System.Text.Json.JsonEncodedText PartName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry557());
        private static readonly global::System.Text.Json.JsonEncodedText IncludeName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry558());
        private static readonly global::System.Text.Json.JsonEncodedText TransformName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry559());
        private static readonly global::System.Text.Json.JsonEncodedText OperandCellsName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry560());
        /// <summary>
        /// InventoryOpeningCostName reads entry 562; no field in this class reads entry 561. From
        /// here on, field order and entry order again line up one for one.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText InventoryOpeningCostName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry562());
        /// <summary>
        /// FileNameName through SupplementalSheetsName read entries 563 to 570. Each is one cached
        /// property name, built the same way as all the fields above.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText FileNameName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry563());
        private static readonly global::System.Text.Json.JsonEncodedText SheetNameName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry564());
        private static readonly global::System.Text.Json.JsonEncodedText ProfileName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry565());
        private static readonly global::System.Text.Json.JsonEncodedText SourceCellsName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry566());
        private static readonly global::System.Text.Json.JsonEncodedText MergedRangesName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry567());
        private static readonly global::System.Text.Json.JsonEncodedText MappingsName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry568());
        private static readonly global::System.Text.Json.JsonEncodedText WarningsName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry569());
        private static readonly global::System.Text.Json.JsonEncodedText SupplementalSheetsName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry570());
        /// <summary>
        /// AddressName through IsErrorName read entries 571 to 576. The names suggest cell-level
        /// properties such as row, column, formula and number format; as everywhere here, these
        /// fields hold only the JSON names, not cell data.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText AddressName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry571());
        private static readonly global::System.Text.Json.JsonEncodedText RowName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry572());
        private static readonly global::System.Text.Json.JsonEncodedText ColumnName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry573());
        private static readonly global::System.Text.Json.JsonEncodedText FormulaName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry574());
        private static readonly global::System.Text.Json.JsonEncodedText NumberFormatName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry575());
        private static readonly global::System.Text.Json.JsonEncodedText IsErrorName = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry576());
        /// <summary>
        /// The last two fields, PropertyName577 and PropertyName578, follow the numbered rule.
        /// Entry 578 is the highest pool entry used anywhere in this class.
        /// </summary>
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName577 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry577());
        private static readonly global::System.Text.Json.JsonEncodedText PropertyName578 = global::System.Text.Json.JsonEncodedText.Encode(global::Naming.StringPool.TextEntry578());
    }
}
