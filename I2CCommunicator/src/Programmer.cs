/*
 * Stores a name given at construction and a type that callers assign later.
 */
using System;

namespace I2CCommunicator
{
    public class Programmer
    {
        public Programmer(string name)
        {
            ProgrammerName = name;
        }

        public string ProgrammerName { get; set; }
        /// <summary>
        /// The constructor leaves this unset, so it keeps its default until assigned.
        /// </summary>
        public ProgrammerType Type { get; set; }
    }
}
