using UnityEngine;

/// <summary>
/// The free run's combo. Each new trick raises it, and the factor grows by ComboStep per trick.
/// Without tricks it runs down at ComboSpeedDownCoef per second; when it runs out it resets and
/// the factor becomes 0.
/// </summary>
public class BonusControllerFR : MonoBehaviour
{
    public delegate void FactorEvent(float factor);
    public static event FactorEvent factorCheck = delegate { };

    /// <summary>
    /// The current combo: the number of tricks in a row.
    /// </summary>
    public static int combo;

    float comboTime;

    void Awake()
    {
        combo = 0;
    }

    void OnEnable()
    {
        FREERUN_GAME.TrickCheck += AddCombo;
        FREERUN_GAME.ZeroComboCheck += ResetCombo;
    }

    void OnDisable()
    {
        FREERUN_GAME.TrickCheck -= AddCombo;
        FREERUN_GAME.ZeroComboCheck -= ResetCombo;
    }

    void AddCombo()
    {
        combo++;
        comboTime = 1f;
        factorCheck(CustomeBalance.ComboXStart + (combo - 1) * CustomeBalance.ComboStep);
    }

    /// <summary>
    /// Resets without raising factorCheck, so a win does not read as a broken combo.
    /// </summary>
    void ResetCombo()
    {
        combo = 0;
    }

    void Update()
    {
        if (combo == 0)
            return;
        comboTime -= Time.deltaTime * CustomeBalance.ComboSpeedDownCoef;
        if (comboTime <= 0)
        {
            combo = 0;
            factorCheck(0);
        }
    }
}
