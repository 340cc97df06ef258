/*
 * Loads four JSON tables at startup, gathers their ID columns, and turns one randomly chosen tool
 * pattern into per-row slot data. ToolsArrayRandom picks a pattern and splits its content on '|'
 * into AllNumberForTool. setTools_imageID then scans each row for characters other than '0',
 * recording a type and a column. The lists are static and are only appended to here, so later
 * calls add to the data from earlier ones.
 */
using LitJson;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class JsonMiddle : MonoBehaviour
{
    public static JsonData toolsArrayjson;
    public static JsonData Scorejson;
    public static JsonData toolsjson;
    public static JsonData rewardjson;
    public static List<string> toolsArrayID = new List<string>();
    public static List<string> toolsID = new List<string>();
    public static List<string> rewardID = new List<string>();

    public static List<string> AllNumberForTool = new List<string>();
    public static List<string> toolShow_type = new List<string>();
    public static int[] toolShow_line;

    // Start is called before the first frame update
    void Start()
    {
        LoadJsonFile();
        getAllID();
    }

    // Update is called once per frame
    void FixedUpdate()
    {

    }

    void Awake()
    {
        // setTools_imageID writes one entry per pattern row, so a pattern can have at most 1000
        // rows.
        toolShow_line = new int[1000];
    }

    void LoadJsonFile()
    {
        // Reads the patterns from the asset folder through File IO, so that file must be present at
        // this path at runtime; the other three are loaded as Resources, packed into the build.
        string path = Application.dataPath + "/StreamingAssets/toolsArrayjson.json";
        string jsonText = File.ReadAllText(path);
        if (jsonText == null)
            return;
        toolsArrayjson = JsonMapper.ToObject(jsonText);

        string jsonText_Score = Resources.Load<TextAsset>("Scorejson").text;
        if (jsonText_Score == null)
            return;
        Scorejson = JsonMapper.ToObject(jsonText_Score);

        string jsonText_tools = Resources.Load<TextAsset>("toolsjson").text;
        if (jsonText_tools == null)
            return;
        toolsjson = JsonMapper.ToObject(jsonText_tools);

        string jsonText_reward = Resources.Load<TextAsset>("rewardjson").text;
        if (jsonText_reward == null)
            return;
        rewardjson = JsonMapper.ToObject(jsonText_reward);
    }

    void getAllID()
    {
        // LoadJsonFile must have filled all three tables first, and Start calls the two methods in
        // that order.
        for (int i = 0; i < toolsArrayjson.Count; ++i)
        {
            toolsArrayID.Add(toolsArrayjson[i]["ArrayArticleId"].ToString());
        }
        for (int i = 0; i < toolsjson.Count; ++i)
        {
            toolsID.Add(toolsjson[i]["ToolsId"].ToString());
        }
        for (int i = 0; i < rewardjson.Count; ++i)
        {
            rewardID.Add(rewardjson[i]["Num"].ToString());
        }
    }

    public static void ToolsArrayRandom()
    {
        // The int overload excludes the upper bound, so indexes 0 to 12 are drawn and the table
        // needs at least 13 entries.
        int x = Random.Range(0, 13);
        if (toolsArrayjson[x] != null)
        {
            setAllNumberForArray(toolsArrayjson[x]["ArticleConcent"].ToString());
        }
    }

    /// <summary>
    /// Only text that is followed by a '|' is kept: "101|020|" yields "101" and "020", while a
    /// trailing piece without a closing '|' is dropped.
    /// </summary>
    public static void setAllNumberForArray(string arr)
    {
        string temp = string.Empty;
        for (int i = 0; i < arr.Length; ++i)
        {
            if (arr[i].ToString() != "|")
            {
                temp = temp + arr[i];
            }
            else
            {
                AllNumberForTool.Add(temp);
                temp = string.Empty;
            }
        }
    }

    public static void setTools_imageID()
    {
        for (int i = 0; i < AllNumberForTool.Count; ++i)
        {
            for (int j = 0; j < AllNumberForTool[i].Length; ++j)
            {
                // Each non-'0' character adds a type, but toolShow_line keeps only the last such
                // column, counted from 1: for "020" it stores 2 and adds "2".
                if (AllNumberForTool[i][j].ToString() != "0")
                {
                    toolShow_line[i] = j + 1;
                    toolShow_type.Add(AllNumberForTool[i][j].ToString());
                }
            }
        }

    }
}
