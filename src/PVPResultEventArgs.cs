/*
 * Carries two teams of characters and a battle result as event data. The constructor stores them
 * through private setters, so the properties are read-only outside. The public fields _team1 and
 * _team2 can still be assigned directly.
 */
using System;
using System.Collections.Generic;

public class PVPResultEventArgs : EventArgs {
    public System.Collections.Generic.List<GameSystem.Character> _team1;
    public  System.Collections.Generic.List<GameSystem.Character> _team2;
    private BattleResultType _result;

    public List<GameSystem.Character> team1
    {
        get { return _team1; }
        private set { _team1 = value; }
    }


    public List<GameSystem.Character> team2
    {
        get { return _team2; }
        private set { _team2 = value; }
    }

    public BattleResultType result
    {
        get { return _result; }
        private set { _result = value; }
    }

    public PVPResultEventArgs(List<GameSystem.Character> t1, List<GameSystem.Character> t2, BattleResultType res)
    {
        team1 = t1;
        team2 = t2;
        result = res;
    }
}
