using System.Collections.Generic;

/// <summary>
/// One level's settings and goals. BalaLevelParserXML fills it from the level data; the pre-level
/// board zeroes the goals before each fill, and the game scene reads and counts them.
/// </summary>
public class LevelVo
{
	/// <summary>
	/// The colours in play: colours 0 up to activeCandyNums - 1.
	/// </summary>
	public int activeCandyNums;
	public int score;
	public int moves;
	public int timebase;
	public int rockCount;
	public int lockCount;
	public int FrozenCount;
	public int ShaddedpanelCount;
	public int treasuresCount;
	public int treasuresonStage;
	public int showhelp;
	public bool isGlassToBreak;
	public int starsScoreNumber;
	public int starsGained;
	/// <summary>
	/// The number of levels in the level data.
	/// </summary>
	public int totalAvailbleLevels;
	/// <summary>
	/// The level's colour goals: indexes into pieceTypes[0].skin and PlayAreaController.targetSets.
	/// </summary>
	public List<int> targetColours = new List<int>();
}
