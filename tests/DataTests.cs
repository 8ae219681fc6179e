/*
 * Checks the shape of the career level table and of every track's three waypoint lanes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The tables and data files the game reads, read through the game's own loaders.
public class DataTests
{
	[Fact]
	public void TheCareerTableHasFortyLevelsOverTheFiveTracksAndEveryRaceKind()
	{
		var game = new Session();
		game.Run("wait 1");
		LevelStruct[] levels = DalneroClass_LevelsData.dalneroVib_levels;
		Assert.Equal(40, levels.Length);
		Assert.Equal(Enumerable.Range(1, 40), levels.Select(l => l.levelID));
		Assert.All(levels, l => Assert.InRange(l.trackID, 0, DalneroClass_TrackData.All_Track.Length - 1));
		Assert.All(levels, l => Assert.InRange(l.difficulty, 1, 3));
		Assert.All(levels.Where(l => l.raceType == 1), l => Assert.InRange(l.lapsInNormal, 1, 9));
		Assert.All(levels.Where(l => l.raceType == 2), l => Assert.True(l.timePerKnockOut > 0));
		// Race kinds other than 1 and 2 need at least one time-trial lap; the check below it
		// allows only kind 3 in the table.
		Assert.All(levels.Where(l => l.raceType != 1 && l.raceType != 2), l => Assert.True(l.lapsInTimeTrail >= 1));
		Assert.Equal(new[] { 1, 2, 3 }, levels.Select(l => l.raceType).Distinct().OrderBy(t => t));
		Assert.Equal(5, levels.Select(l => l.trackID).Distinct().Count());
		Assert.Equal(1, levels[0].raceType);
	}

	[Fact]
	public void EveryTrackHasThreeLanesOfWaypointsOfOneLengthLoopingPastTheGrid()
	{
		foreach (TrackInfo track in DalneroClass_TrackData.All_Track)
		{
			// The three lanes share one name with M, L or R in front, and L and R must have the
			// same point count as M.
			int count = DalneroClass_AIPathRead.getWayPointsCount("M" + track.wayPointName);
			Assert.True(count >= 3, track.wayPointName);
			foreach (string lane in new[] { "L", "R" })
				Assert.Equal(count, DalneroClass_AIPathRead.getWayPointsCount(lane + track.wayPointName));
			Vector3[] points = DalneroClass_AIPathRead.getWayPoints("M" + track.wayPointName);
			// Uses the first starting position. For example, if the end points are 10 apart, the
			// two distances may sum to less than 1.5 × 10 + 10 = 25.
			Vector3 grid = track.motoPos[0];
			// The grid lies between the last point and the first: the loop closes over the start.
			Assert.True(Vector3.Distance(grid, points[0]) + Vector3.Distance(grid, points[count - 1])
				< 1.5f * Vector3.Distance(points[0], points[count - 1]) + 10f, track.wayPointName);
		}
	}
}
