/*
 * Holds the state of one match: clock, type, team ids, the score for teams 1 and 2, and the
 * integer arrays delayTj and fpsTj. startGame resets the clock, scores and both arrays and marks
 * the match started. endGame marks it ended and, except in ONE_VS_ALL battles, picks the winner
 * from the two scores. The score dictionary is created with keys 1 and 2 only, so addScore and
 * endGame expect exactly those team ids.
 */
using protocol;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GameManager
{
    int gameTime;
    int totalTime;
    int gameType;
    int gameState;
    bool enterGame;
    long battleId;
    protocol.BATTLE_TYPE battleType;
    int myTeamId;
    int victoryTeam;
    Dictionary<int, int> gameScore;
    public float curMinute = 0;
    public int[] delayTj = new int[4];
    public int[] fpsTj = new int[5];
    public bool isAllAi = false;
    public GameManager()
    {
        gameScore = new Dictionary<int, int>();
        gameScore.Add(1, 0);
        gameScore.Add(2, 0);
    }
   
    public int GameTime
    {
        // Clamped to 0..totalTime: with totalTime 180, a raw value of 200 reads as 180 and -5
        // reads as 0.
        get { return Math.Max(0, Math.Min(totalTime, gameTime)); }
        set
        {
            int oldGameTime = gameTime;
            gameTime = value;
        }
    }
    public int TotalTime
    {
        get { return totalTime; }
        set
        {
            totalTime = value;
        }
    }
    public int GameType
    {
        get { return gameType; }
        set { gameType = value; }
    }
    public int GameState
    {
        get { return gameState; }
    }
    public bool EnterGame
    {
        get { return enterGame; }
        set { enterGame = value; }
    }
    public long BattleId
    {
        get { return battleId; }
        set { battleId = value; }
    }
    public protocol.BATTLE_TYPE BattleType
    {
        get { return battleType; }
        set { battleType = value; }
    }
    public int MyTeamId
    {
        get { return myTeamId; }
        set { myTeamId = value; }
    }
    public Dictionary<int, int> GameScore { get { return gameScore; } }
    public int VictoryTeam
    {
        get { return victoryTeam; }
        set { victoryTeam = value; }
    }

    /// <summary>
    /// 加分
    /// </summary>
    /// <param name="teamId"></param>
    /// <param name="addScore"></param>
    public void addScore(int teamId, int addScore)
    {
        // Throws KeyNotFoundException for any team id other than 1 or 2, since only those keys
        // exist.
        gameScore[teamId] += addScore;
    }
    public bool preEndGame;
    public void startGame(int totalTime)
    {
        gameState = (int)GAME_STATE.START;
        this.TotalTime = totalTime;
        gameTime = 0;
        curMinute = 0;
        preEndGame = false;
        gameScore[1] = 0;
        gameScore[2] = 0;
        for (int i = 0; i < delayTj.Length; i++)
        {
            delayTj[i] = 0;
        }
        for (int i = 0; i < fpsTj.Length; i++)
        {
            fpsTj[i] = 0;
        }
    }
    public long startTicks;
    public void endGame()
    {
        gameState = (int)GAME_STATE.END;
        if (BattleType != protocol.BATTLE_TYPE.ONE_VS_ALL)
        {
            // Ties go to team 1: scores 5 and 5 give victoryTeam 1.
            victoryTeam = gameScore[1] >= gameScore[2] ? 1 : 2;
        }
    }
    public void onThirtySecondPass(int frame)
    {
        // Frame 0 does not count, so each later 30-second tick adds half a minute; after three
        // non-zero ticks curMinute is 1.5.
        if (frame != 0)
        {
            curMinute = curMinute + 0.5f;
        }
    }
    public int getRemainTime()
    {
        // Unlike GameTime, this uses the raw gameTime and is floored only at zero: totalTime 180
        // and gameTime 50 give 130.
        return Mathf.Max(totalTime - gameTime, 0);
    }
    public void createJubei(int type=4,int pos = 1)
    {
        
    }
    public void createProps()
    {
       
    }
}
