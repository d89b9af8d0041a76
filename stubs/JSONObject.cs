// Stand-in for the JSONObject plug-in: only what HighScoreManager calls (from text, GetField, str,
// f, list), handing the parsing on to System.Text.Json. Text that is not JSON gives an empty
// object, whose fields are all missing (null).
using System.Collections.Generic;
using System.Text.Json;

public class JSONObject
{
    public string str;
    public float f;
    public List<JSONObject> list = new List<JSONObject>();
    Dictionary<string, JSONObject> fields = new Dictionary<string, JSONObject>();

    public JSONObject(string text)
    {
        try
        {
            using (JsonDocument document = JsonDocument.Parse(text))
            {
                read(document.RootElement);
            }
        }
        catch (JsonException)
        {
        }
    }

    JSONObject(JsonElement element)
    {
        read(element);
    }

    void read(JsonElement element)
    {
        switch (element.ValueKind)
        {
            case JsonValueKind.String:
                str = element.GetString();
                break;
            case JsonValueKind.Number:
                f = element.GetSingle();
                break;
            case JsonValueKind.Array:
                foreach (JsonElement item in element.EnumerateArray())
                {
                    list.Add(new JSONObject(item));
                }
                break;
            case JsonValueKind.Object:
                foreach (JsonProperty property in element.EnumerateObject())
                {
                    fields[property.Name] = new JSONObject(property.Value);
                    list.Add(fields[property.Name]);
                }
                break;
        }
    }

    public JSONObject GetField(string name)
    {
        JSONObject field;
        fields.TryGetValue(name, out field);
        return field;
    }
}
