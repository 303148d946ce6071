/*
 * Declares an attribute taking one string, which its constructor discards.
 */
namespace App
{
    using System;

    public class AssemblyInfoAttribute : Attribute
    {
        public AssemblyInfoAttribute(string str)
        {
        }
    }
}
