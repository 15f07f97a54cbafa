// Stand-in for a demo scene's ExamplesController: the list of the demo's examples, each with its name.
using System;
using UnityEngine;

public class ExamplesController : MonoBehaviour
{
    public Example[] m_Examples = new Example[0];

    [Serializable]
    public class Example
    {
        public string Name;
    }
}
