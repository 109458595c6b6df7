/*
 * Holds a version string with an id, both as public fields; nothing here parses the string.
 */
using System;

namespace TaldeTec
{
    public class VersionDto
    {
        public int Id;
        public string Version;
    }
}
