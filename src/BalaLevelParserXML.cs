using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// Reads the levels from Resources "RunRun2LevelData" (format in the file's header). The first use
/// loads xmlDoc and fills currentLevelVo from level currentLevel, so the map and the pre-level
/// board can read it before any level is chosen.
/// </summary>
public class BalaLevelParserXML
{
	public static int currentLevel = 1;
	public static XmlDocument xmlDoc;
	public static LevelVo currentLevelVo = new LevelVo();

	static BalaLevelParserXML()
	{
		xmlDoc = new XmlDocument();
		xmlDoc.LoadXml((Resources.Load("RunRun2LevelData") as TextAsset).text);
		getMyBoardColumnsData(1);
	}

	/// <summary>
	/// Fills currentLevelVo from level currentLevel and returns board 1 (pieces) or 2 (panels) as
	/// cols[x][y], y = 0 the bottom row. The file lists rows top first, so the last line is y = 0.
	/// </summary>
	public static List<int>[] getMyBoardColumnsData(int board)
	{
		XmlElement level = (XmlElement)xmlDoc.SelectSingleNode("/levels/level[@id='" + currentLevel + "']");
		currentLevelVo.moves = ReadInt(level, "moves");
		currentLevelVo.score = ReadInt(level, "score");
		currentLevelVo.timebase = ReadInt(level, "timebase");
		currentLevelVo.activeCandyNums = ReadInt(level, "activeCandyNums");
		currentLevelVo.rockCount = ReadInt(level, "rockCount");
		currentLevelVo.lockCount = ReadInt(level, "lockCount");
		currentLevelVo.FrozenCount = ReadInt(level, "FrozenCount");
		currentLevelVo.ShaddedpanelCount = ReadInt(level, "ShaddedpanelCount");
		currentLevelVo.treasuresCount = ReadInt(level, "treasuresCount");
		currentLevelVo.treasuresonStage = ReadInt(level, "treasuresonStage");
		currentLevelVo.totalAvailbleLevels = xmlDoc.SelectNodes("/levels/level").Count;
		currentLevelVo.targetColours = new List<int>();
		foreach (string colour in level.GetAttribute("targetColours").Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
			currentLevelVo.targetColours.Add(int.Parse(colour));

		string[] rows = level[board == 1 ? "pieces" : "panels"].InnerText.Trim().Split('\n');
		List<int>[] cols = null;
		for (int y = 0; y < rows.Length; y++)
		{
			string[] cells = rows[rows.Length - 1 - y].Split(new char[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
			if (cols == null)
			{
				cols = new List<int>[cells.Length];
				for (int x = 0; x < cells.Length; x++)
					cols[x] = new List<int>();
			}
			for (int x = 0; x < cells.Length; x++)
				cols[x].Add(int.Parse(cells[x]));
		}
		return cols;
	}

	/// <summary>
	/// A level attribute as a number; a missing one is 0.
	/// </summary>
	static int ReadInt(XmlElement level, string name)
	{
		string value = level.GetAttribute(name);
		return value == string.Empty ? 0 : int.Parse(value);
	}
}
