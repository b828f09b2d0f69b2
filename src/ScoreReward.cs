/*
 * Serializable pair mapping a score threshold to its coin reward, with setters for copying one
 * pair into another.
 */
using UnityEngine;

//data container for highscore-coin reward mapping

[System.Serializable]
public class ScoreReward {
    public int score;
    public int reward;

    public void set(int score, int reward) {
        this.score = score;
        this.reward = reward;
    }

    /// <summary>
    /// Copies the values, so the two objects stay independent afterwards.
    /// </summary>
    public void set(ScoreReward sr) {
        this.score = sr.score;
        this.reward = sr.reward;
    }

}
