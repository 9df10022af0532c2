/*
 * Declares ten empty marker attributes. Each may be put only on classes, carries no data and marks
 * a class by being present. The example module tags its editor with EditorClass and ViewGridEdit,
 * and its view class with ViewClass.
 */
using System;

namespace PriteVik
{
    [AttributeUsage(AttributeTargets.Class)]
    public class EditorClassAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class NoViewAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class MainClassAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class ViewClassAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class ViewGridAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class ViewGridEditAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class ViewTreeAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class ViewTreeListAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class ViewTreeListDocumentAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class ViewXTreeListAttribute : Attribute { }
}
