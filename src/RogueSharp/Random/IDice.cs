using System.Collections.Generic;

namespace RogueSharp.Random
{
	/// <summary>
	/// Represents a set of Dice.
	/// </summary>
	public interface IDice
	{
		/// <summary>
		/// Rolls all Dice in the set.
		/// </summary>
		/// <returns>A collection of dice-roll values.</returns>
		ICollection<int> Roll();

		/// <summary>
		/// Adds a Die to this Dice set.
		/// </summary>
		/// <param name="die">The specific Die to add to the set.</param>
		void AddDie(IDie die);


		/// <summary>
		/// Removes a Die from this Dice set.
		/// </summary>
		/// <param name="die">The specific Die to remove from the set.</param>
		void RemoveDie(IDie die);
	}
}
