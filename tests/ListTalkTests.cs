/*
 * Tests that repeated reads of ListTalk.Ansver return every entry of its private ansver array and
 * nothing else.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ListTalkTests
{
    [Fact]
    public void AnsverPicksEveryLineOfItsList()
    {
        var list = ScriptableObject.CreateInstance<ListTalk>();
        // Reflection sets the non-public instance field named ansver, so renaming that field
        // breaks this test.
        typeof(ListTalk).GetField("ansver", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
            .SetValue(list, new[] { "a", "b", "c" });
        var seen = new HashSet<string>();
        for (int i = 0; i < 200; i++)
        {
            seen.Add(list.Ansver);
        }
        Assert.Equal(new HashSet<string> { "a", "b", "c" }, seen);
    }
}
