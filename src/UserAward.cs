using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the award resources waiting to be collected.
/// </summary>
public class UserAward : MonoBehaviour {
    private List<Resource> award = new List<Resource>();

    public void AddAward(Resource resource) {
        award.Add(resource);
    }

    public List<Resource> GetAward() {
        return award;
    }

    public void ClearAward() {
        award.Clear();
    }
}
