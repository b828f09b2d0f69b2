/*
 * Each physics step checks the global score against the current milestone. Once it is reached,
 * offerReward pays out and incrementRewardValues moves on to the next rewards entry.
 * achievedBefore counts seconds since the last milestone, which times both the two-second
 * "COMPLETE" hold and the background flashing. After the final milestone the component destroys
 * itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreRewardManager : MonoBehaviour {
    [SerializeField] private Text scoreText,
    coinsText;
    [SerializeField] private Sprite normalBG, brightBG;

    private Image bg;

    public ScoreReward[] rewards;

    private int index;
    private ScoreReward nextReward;
    private AudioSource audio;
    /// <summary>
    /// Starts above 2 so the remaining points show immediately.
    /// </summary>
    float achievedBefore = 10.0f;

    void Awake() {
		bg = GetComponent<Image>();
	}

    void Start() {
        nextReward = new ScoreReward();
        // Requires a non-empty rewards array, since index starts at 0.
        nextReward.set(rewards[index]);

        setCoinsUI();

        if (audio == null) {
            audio = GetComponent<AudioSource>();
        }
    }
    
    void FixedUpdate() {
        if (index >= rewards.Length) return;

        // Only one milestone is granted per step, so a score past several pays them out over
        // consecutive steps.
        if (Global.score >= nextReward.score) {
            offerReward();
            incrementRewardValues();
        }

        updateUI();
    }

    void incrementRewardValues() {
        index++;
        if (index >= rewards.Length) {
            Destroy(this);
            return;
        }

        nextReward.set(rewards[index]);
        Invoke("setCoinsUI", 2.0f);
        achievedBefore = 0f;

        scoreText.text = "COMPLETE";
        coinsText.text = "---";
        toggleBG();
    }
    
    void offerReward() {
        audio.Play();
        Global.incrementCoins(nextReward.reward);
        Global.incrementFuel(20f);
        Global.incrementHealth(20f);
    }
    
    void updateUI() {
        if (achievedBefore > 2.0f)
            scoreText.text = Mathf.Max(nextReward.score - Global.score, 0).ToString();
        achievedBefore += Time.deltaTime;
    }
    
    void setCoinsUI() {
        coinsText.text = "+" + nextReward.reward;
    }

    void toggleBG() {
        // Flips every 0.3 seconds until 3 seconds have passed, then rests on normalBG.
        if (achievedBefore < 3.0f) {
            if (bg.sprite == normalBG)
                bg.sprite = brightBG;
            else
                bg.sprite = normalBG;

            Invoke("toggleBG", 0.3f);
        }
        else {
            bg.sprite = normalBG;
            
        }
    }
}
