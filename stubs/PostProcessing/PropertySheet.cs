// Stand-in for PostProcessing v2's PropertySheet and PropertySheetFactory: one sheet of shader properties per shader.
using System;
using System.Collections.Generic;

namespace UnityEngine.Rendering.PostProcessing
{
    public sealed class PropertySheet
    {
        internal PropertySheet()
        {
            properties = new MaterialPropertyBlock();
        }

        public MaterialPropertyBlock properties { get; private set; }
    }

    public sealed class PropertySheetFactory
    {
        readonly Dictionary<Shader, PropertySheet> sheets = new Dictionary<Shader, PropertySheet>();

        // The same shader gives back the same sheet, so values set on it stay from frame to frame.
        public PropertySheet Get(Shader shader)
        {
            if (shader == null)
            {
                throw new ArgumentException("Invalid shader (null)");
            }
            PropertySheet sheet;
            if (!sheets.TryGetValue(shader, out sheet))
            {
                sheet = new PropertySheet();
                sheets.Add(shader, sheet);
            }
            return sheet;
        }
    }
}
