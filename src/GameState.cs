/*
 * Lists the states a game round can be in. GameStart begins its countdown only from NOTSTARTED.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

public enum GameState { GAME, LOST, WON, SOOT, NOTSTARTED }
