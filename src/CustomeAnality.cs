/*
 * Turns each analytics call into one log line, under a name equal to the method's own name,
 * followed by its arguments. The methods keep no state, and nothing is sent anywhere but
 * Debug.Log, so they can be called in any order and any number of times.
 */
using UnityEngine;

/// <summary>
/// The game's analytics events. Each reports its name and values to the log.
/// </summary>
public static class CustomeAnality
{
    public static void Freerun_Death_Reward(string mode) { Report("Freerun_Death_Reward", mode); }
    public static void Freerun_Death_RewardFinish(string mode) { Report("Freerun_Death_RewardFinish", mode); }
    public static void Freerun_EndedResource_Reward(string mode) { Report("Freerun_EndedResource_Reward", mode); }
    public static void Freerun_EndedResource_RewardFinish(string mode) { Report("Freerun_EndedResource_RewardFinish", mode); }
    public static void Freerun_Round2Complete() { Report("Freerun_Round2Complete"); }
    public static void Freerun_Start() { Report("Freerun_Start"); }
    public static void Freerun_checkpoints_for_combo_Start() { Report("Freerun_checkpoints_for_combo_Start"); }
    public static void Freerun_checkpoints_for_one_combo_Start() { Report("Freerun_checkpoints_for_one_combo_Start"); }
    public static void Freerun_game_of_glasses_Start() { Report("Freerun_game_of_glasses_Start"); }
    public static void Freerun_run_with_bot_Start() { Report("Freerun_run_with_bot_Start"); }
    public static void InterstitialRequest() { Report("InterstitialRequest"); }
    /// <summary>
    /// The score is a float and the checkpoints an int. Both are logged as given, for example
    /// 1250.5 and 3.
    /// </summary>
    public static void OnExitFreerun_Scores_Time_and_Checkpoints(float score, int checkpoints) { Report("OnExitFreerun_Scores_Time_and_Checkpoints", score, checkpoints); }
    public static void OnFreerunCheckpointsForComboRestart() { Report("OnFreerunCheckpointsForComboRestart"); }
    public static void OnFreerunCheckpointsForOneComboRestart() { Report("OnFreerunCheckpointsForOneComboRestart"); }
    public static void OnFreerunChecpointsForComboExit(int checkpoints, int checkpointsActive) { Report("OnFreerunChecpointsForComboExit", checkpoints, checkpointsActive); }
    public static void OnFreerunChecpointsForOneComboExit(int checkpoints) { Report("OnFreerunChecpointsForOneComboExit", checkpoints); }
    public static void OnFreerunGameOfGlassesExit(int round) { Report("OnFreerunGameOfGlassesExit", round); }
    public static void OnFreerunGameOfGlassesNext() { Report("OnFreerunGameOfGlassesNext"); }
    public static void OnFreerunGameOfGlassesRestart() { Report("OnFreerunGameOfGlassesRestart"); }
    public static void OnFreerunRestart(float score, int checkpoints) { Report("OnFreerunRestart", score, checkpoints); }
    public static void OnFreerunRunWithBotExit() { Report("OnFreerunRunWithBotExit"); }
    public static void OnFreerunRunWithBotRestart() { Report("OnFreerunRunWithBotRestart"); }
    public static void RewardVideoRequest() { Report("RewardVideoRequest"); }
    public static void freerun_checkpoint_for_combo_end(int checkpoints) { Report("freerun_checkpoint_for_combo_end", checkpoints); }
    public static void freerun_checkpoint_for_one_combo_end(int round) { Report("freerun_checkpoint_for_one_combo_end", round); }
    /// <summary>
    /// The time arrives as a whole number, so any fraction has already been dropped by the caller.
    /// </summary>
    public static void freerun_checkpoints_for_combo_win(int time) { Report("freerun_checkpoints_for_combo_win", time); }
    public static void freerun_checkpoints_for_one_combo_win() { Report("freerun_checkpoints_for_one_combo_win"); }
    public static void freerun_end() { Report("freerun_end"); }
    public static void freerun_game_of_glasses_end(int time) { Report("freerun_game_of_glasses_end", time); }
    public static void freerun_game_of_glasses_win(int round, int time) { Report("freerun_game_of_glasses_win", round, time); }
    public static void freerun_win() { Report("freerun_win"); }
    public static void inapp_fail(int id) { Report("inapp_fail", id); }
    public static void inapp_start(int id) { Report("inapp_start", id); }
    public static void inapp_success(int id) { Report("inapp_success", id); }
    public static void run_with_bot_lose() { Report("run_with_bot_lose"); }
    public static void run_with_bot_win() { Report("run_with_bot_win"); }
    public static void scene_menu() { Report("scene_menu"); }

    static void Report(string eventName, params object[] values)
    {
        // Values are joined with ", " after a single space, and an event with no values gets no
        // trailing space. For example, OnFreerunRestart(1250.5f, 3) logs "[analytics]
        // OnFreerunRestart 1250.5, 3", and scene_menu() logs "[analytics] scene_menu". Each value
        // is written with its own ToString, so floats follow the current culture.
        Debug.Log("[analytics] " + eventName + (values.Length > 0 ? " " + string.Join(", ", values) : ""));
    }
}
