// Stands in for the JSONObject utility (global namespace): hands the work on to System.Text.Json.
using System.Collections.Generic;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

/// <summary>
/// Wraps a System.Text.Json node: adding a JSONObject field stores a deep copy, so later changes to
/// the added object do not reach this one, while GetField wraps the stored child itself.
/// </summary>
public class JSONObject
{
	static readonly JsonSerializerOptions writeOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

	JsonNode node;

	public JSONObject()
	{
		node = new JsonObject();
	}

	public JSONObject(string json)
	{
		node = JsonNode.Parse(json);
	}

	JSONObject(JsonNode node)
	{
		this.node = node;
	}

	public void AddField(string name, string value) { node.AsObject()[name] = JsonValue.Create(value); }
	public void AddField(string name, bool value) { node.AsObject()[name] = JsonValue.Create(value); }
	public void AddField(string name, int value) { node.AsObject()[name] = JsonValue.Create(value); }
	public void AddField(string name, long value) { node.AsObject()[name] = JsonValue.Create(value); }
	public void AddField(string name, float value) { node.AsObject()[name] = JsonValue.Create(value); }
	public void AddField(string name, JSONObject value) { node.AsObject()[name] = value == null || value.node == null ? null : value.node.DeepClone(); }

	public bool HasField(string name)
	{
		return node is JsonObject && node.AsObject().ContainsKey(name);
	}

	public JSONObject GetField(string name)
	{
		JsonNode field;
		if (node is JsonObject && node.AsObject().TryGetPropertyValue(name, out field))
			return new JSONObject(field);
		return null;
	}

	// Each field as text: strings as they are, numbers and true/false as written, null as null.
	public Dictionary<string, string> ToDictionary()
	{
		Dictionary<string, string> result = new Dictionary<string, string>();
		foreach (KeyValuePair<string, JsonNode> field in node.AsObject())
		{
			if (field.Value == null)
				result[field.Key] = null;
			else if (field.Value.GetValueKind() == JsonValueKind.String)
				result[field.Key] = field.Value.GetValue<string>();
			else
				result[field.Key] = field.Value.ToJsonString(writeOptions);
		}
		return result;
	}

	public override string ToString()
	{
		return node == null ? "null" : node.ToJsonString(writeOptions);
	}
}
