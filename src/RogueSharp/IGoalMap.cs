using System.Collections.Generic;

namespace RogueSharp
{
  /// <summary>
  /// Represents a map that the developer can add Goals to in order
  /// to help find paths that move the player closer to the goal
  /// Also has helpers for moving farther from goals
  /// </summary>
  public interface IGoalMap
  {
    /// <summary>
    /// Add a goal at a particular X and Y cell
    /// </summary>
    void AddGoal( int x, int y, int weight );

    /// <summary>
    /// Remove all previously added goals
    /// </summary>
    void ClearGoals();

    /// <summary>
    /// Returns a list of Lists from the starting X and Y for all Goals that have been added
    /// </summary>
    List<List<Point>> FindAllPathsToAllGoals( int x, int y );

    /// <summary>
    /// Find a path that moves towards a Goal
    /// Only one goal is attempted for a path
    /// The system attempts to find the best path to the lowest-cost goal first
    /// </summary>
    List<Point> FindPath( int x, int y, IEnumerable<Point> obstacles );

    /// <summary>
    /// Find a path that moves away from Goals
    /// </summary>
    List<Point> FindPathAvoidingGoals( int x, int y, IEnumerable<Point> obstacles );
  }
}
