using System.Linq;
using UnityEngine;
using Xunit;

public class ClubTests : Play {
    [Fact]
    public void Scratch() {
        newGame(); string sb0;
        sb0 = tap("click loadStadium");
        var s = find<StadiumScene>();
        var sb = new System.Text.StringBuilder(sb0);
        sb.AppendLine("cap " + s.stadiumCapacity.number + " active " + s.stadiumCapacity.gameObject.activeInHierarchy);
        foreach (var t in s.stadiumCapacity.GetComponentsInChildren<UnityEngine.UI.Text>()) sb.AppendLine("text " + t.text);
        System.IO.File.WriteAllText("/tmp/club-scratch.txt", sb.ToString());
    }
}
