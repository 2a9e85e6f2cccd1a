namespace RogueSharp
{
  /// <summary>
  /// IMapCreationStrategy is used to create a new map.
  /// An implementation of this interface defines a strategy for how the map cells get created
  /// </summary>
  public interface IMapCreationStrategy<T> where T : IMap
  {
    /// <summary>
    /// Creates and returns the newly initialized Map.
    /// </summary>
    T CreateMap();
  }
}
