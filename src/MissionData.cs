using UnityEngine;


/// <summary>
/// This class contains data neccessary for tracking success of mission 
/// </summary>
public class MissionData  {

    /// <summary>
    /// These counters are static and shared. GameManager adds them into its running totals at game
    /// over.
    /// </summary>
    public static int RightRotationCoount ;
    public static int LeftRotationCount = 0;
}
