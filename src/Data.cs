using System;

//Base de todos os dados das células do chat
[Serializable]
public class Data
{
    public float cellSize;
}
