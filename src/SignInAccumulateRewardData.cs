/*
 * A sign-in index with a dictionary of periodic award data that maps int keys to int values.
 */
using System.Collections.Generic;

public class SignInAccumulateRewardData
{
    public int nSignInIndex;

    public Dictionary<int, int> dicPeriodicAwardData;
}
