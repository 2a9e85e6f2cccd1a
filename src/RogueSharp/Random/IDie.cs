namespace RogueSharp.Random
{
	/// <summary>
	/// Represents a single Die
	/// </summary>
	public interface IDie
	{
		/// <summary>
		/// Rolls this die and returns a value.
		/// </summary>
		/// <returns>The roll value of this single Die.</returns>
		int Roll();
	}
}
