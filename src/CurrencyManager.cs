/*
 * Holds the player's gold, persisted under the "currentMoney" PlayerPrefs key, and shows it in a
 * text mesh tagged "gold". Awake registers the static instance, loads or seeds the stored amount
 * and draws it. AddMoney and reduceMoney write the new total back to PlayerPrefs but leave the
 * text as it was. updateMoney re-reads the key and redraws.
 */
using UnityEngine;

public class CurrencyManager : MonoBehaviour {
    public static CurrencyManager instance = null;

    #region amounts
    public int currentAmount;
    public int maxAmount = 999;
    #endregion

    tk2dTextMesh goldText;

    void Awake() {
        if (instance == null) {
            instance = this;
        } else if (instance != this) {
            Destroy(gameObject);
        }
        awakeFunction();
    }

    void awakeFunction() {
        // Needs an object tagged "gold" that carries a tk2dTextMesh; Commit is called after each
        // text change so the mesh is rebuilt.
        goldText = GameObject.FindGameObjectWithTag("gold").GetComponent<tk2dTextMesh>();
        if (PlayerPrefs.HasKey("currentMoney")) {
            currentAmount = PlayerPrefs.GetInt("currentMoney");
        } else {
            currentAmount = 0;
            PlayerPrefs.SetInt("currentMoney", 0);
        }
        goldText.text = currentAmount.ToString() + " G";
        goldText.Commit();
    }

    public void AddMoney(int amount) {
        currentAmount += amount;

        // Clamps at maxAmount: with the default 999, a total of 950 plus 100 is stored as 999.
        if (currentAmount >= maxAmount) {
            currentAmount = maxAmount;
        }
        PlayerPrefs.SetInt("currentMoney", currentAmount);
    }

    public void reduceMoney(int amount) {
        // There is no lower bound here, so the stored total can go below zero.
        currentAmount = currentAmount - amount;
        PlayerPrefs.SetInt("currentMoney", currentAmount);
    }

    public int showMeTheMoney() {
        return currentAmount;
    }

    /// <summary>
    /// Reloads from PlayerPrefs.
    /// </summary>
    public void updateMoney() {
        currentAmount = PlayerPrefs.GetInt("currentMoney");
        goldText.text = currentAmount.ToString() + " G";
        goldText.Commit();
    }
}
