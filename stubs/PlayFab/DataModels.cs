// Stand-in of PlayFab's client models for player data and virtual currency: the fields the game's code sets and reads.
using System;
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    [Serializable]
    public class UpdateUserDataRequest
    {
        public Dictionary<string, string> Data;
    }

    [Serializable]
    public class UpdateUserDataResult
    {
    }

    [Serializable]
    public class AddUserVirtualCurrencyRequest
    {
        public int Amount;
        public string VirtualCurrency;
    }

    [Serializable]
    public class SubtractUserVirtualCurrencyRequest
    {
        public int Amount;
        public string VirtualCurrency;
    }

    [Serializable]
    public class ModifyUserVirtualCurrencyResult
    {
        public int BalanceChange;
    }
}
