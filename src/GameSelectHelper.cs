/*
 * Keeps the list of games that guests may play and picks one uniformly at random. GameSelectInit
 * seeds the list with STAR and AddGame extends it.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameSelectHelper : MonoBehaviour {
    private List<GameInformation.GameType> GameGroup = new List<GameInformation.GameType>();
    public void GameSelectInit()
    {
        GameGroup.Add(GameInformation.GameType.STAR);
    }
    public void AddGame(GameInformation.GameType _game)
    {
        GameGroup.Add(_game);
    }

    public GameInformation.GameType GetGame()
    {
        // The list must not be empty, so GameSelectInit has to run before this.
        return GameGroup[Random.Range(0, GameGroup.Count)];
    }

    public int GetGameQuantity()
    {
        return GameGroup.Count;
    }
}
