/*
 * Holds the dialogue graph parsed from a JSON text asset: an array of nodes, each with a prompt, a
 * second text and answers that carry a text and the number of the node they lead to.
 */
using System;
using UnityEngine;

/// <summary>
/// Ноды диалога из json файла
/// </summary>
[Serializable]
public class DataStorage
{
    public Node[] nodes;

    public static DataStorage Load(TextAsset ta)
    {
        return JsonUtility.FromJson<DataStorage>(ta.text);
    }
}

[Serializable]
public class Node
{
    public string primer;
    public string roolText;
    public Answer[] answers;
}

[Serializable]
public class Answer
{
    public string text;
    public int nextNode;
}
