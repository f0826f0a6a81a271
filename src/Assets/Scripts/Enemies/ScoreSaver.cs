/*
 * Holds a player's score as a public integer on a component.
 */
using UnityEngine;

public class ScoreSaver : MonoBehaviour
{
    public int playerScore;
}
