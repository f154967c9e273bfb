/*
 * Converts a list of entries, each holding a sheet name, a cell address, a scale and an offset, to
 * and from JSON using metadata from DisplayUnitManifestJsonContext.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using VeldaNex.Core.Excel;
namespace ReportExport;
internal static class ManifestJson
{
	internal sealed class ManifestEntry
	{
		private double scale;

		private double offset;

		public string Sheet
		{
			get; set;
		} = "";

		public string Address
		{
			get; set;
		} = "";

		public double Scale
		{
			get
			{
				return scale;
			}
			set
			{
				scale = value;
			}
		}

		public double Offset
		{
			get
			{
				return offset;
			}
			set
			{
				offset = value;
			}
		}
	}

	private static readonly DisplayUnitManifestJsonContext JsonContext = new DisplayUnitManifestJsonContext();

	/// <summary>
	/// Looked up once and cast to the generic form that the Serialize and Deserialize overloads
	/// take.
	/// </summary>
	private static readonly JsonTypeInfo<List<ManifestEntry>> ListTypeInfo = (JsonTypeInfo<List<ManifestEntry>>)JsonContext.GetTypeInfo(typeof(List<ManifestEntry>));

	public static string Serialize(IEnumerable<ManifestEntry> entries)
	{
		// Materialised to a List because the type info describes List<ManifestEntry>.
		return JsonSerializer.Serialize(entries.ToList(), ListTypeInfo);
	}

	public static List<ManifestEntry> Deserialize(string json)
	{
		// The JSON literal null deserialises to null, which becomes an InvalidDataException, so
		// callers always get a list back.
		return JsonSerializer.Deserialize(json, ListTypeInfo) ?? throw new InvalidDataException("Display unit manifest ");
	}
}
