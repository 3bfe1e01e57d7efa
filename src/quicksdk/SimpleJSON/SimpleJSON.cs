/*
 * Holds scalar JSON values as text and writes them out in a tagged binary form. Every constructor
 * ends up storing text in m_Data, either directly or through the inherited As* setters, and
 * JSON.Parse only forwards to JSONNode.Parse.
 */
namespace quicksdk.SimpleJSON
{
	// JSONData can be a normal datatype (bool, double, int etc) or a string.
	// So we need to be able to store this String data type in JSON format, with quotes
	public class JSONData : JSONNode
	{
		private string m_Data;

		public override string Value {
			get {
				return m_Data;
			}
			set {
				m_Data = value;
			}
		}

		public JSONData(string aData)
		{
			m_Data = aData;
		}
		public JSONData(float aData)
		{
			AsFloat = aData;
		}
		public JSONData(double aData)
		{
			AsDouble = aData;
		}
		public JSONData(bool aData)
		{
			AsBool = aData;
		}

		public JSONData(int aData)
		{
			AsInt = aData;
		}

		public override string ToString()
		{
			// Always quoted, even for numbers and bools, and the prefix overload below ignores its
			// prefix.
			return "\"" + JSONNode.Escape(m_Data) + "\"";
		}

		public override string ToString(string aPrefix)
		{
			return "\"" + JSONNode.Escape(m_Data) + "\"";
		}

		public override void Serialize(System.IO.BinaryWriter aWriter)
		{
			// The tag is chosen by round trip: each type in turn (int, float, double, bool) is
			// written into tmp, and it wins if tmp's text matches m_Data exactly. For example, "5"
			// comes back as "5" from AsInt and gets IntValue; text matching none of them is
			// written as a plain string.
			var tmp = new JSONData("");

			tmp.AsInt = AsInt;
			if (tmp.m_Data == this.m_Data)
			{
				aWriter.Write((byte)JSONBinaryTag.IntValue);
				aWriter.Write(AsInt);
				return;
			}
			tmp.AsFloat = AsFloat;
			if (tmp.m_Data == this.m_Data)
			{
				aWriter.Write((byte)JSONBinaryTag.FloatValue);
				aWriter.Write(AsFloat);
				return;
			}
			tmp.AsDouble = AsDouble;
			if (tmp.m_Data == this.m_Data)
			{
				aWriter.Write((byte)JSONBinaryTag.DoubleValue);
				aWriter.Write(AsDouble);
				return;
			}

			tmp.AsBool = AsBool;
			if (tmp.m_Data == this.m_Data)
			{
				aWriter.Write((byte)JSONBinaryTag.BoolValue);
				aWriter.Write(AsBool);
				return;
			}
			aWriter.Write((byte)JSONBinaryTag.Value);
			aWriter.Write(m_Data);
		}
	}

	public static class JSON
	{
		public static JSONNode Parse(string aJSON)
		{
			return JSONNode.Parse(aJSON);
		}
	}
}
