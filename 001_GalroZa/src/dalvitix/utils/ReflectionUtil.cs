/*
 * Reads and writes public properties and public static fields by name, using reflection on the
 * runtime type of the object.
 */
using System;
using System.Reflection;

namespace dalvitix.utils
{
    public class ReflectionUtil
    {
        /// <summary>
        /// 为实例对象属性复制
        /// </summary>
        /// <param name="instance">实例</param>
        /// <param name="propertyName">属性</param>
        /// <param name="newValue">新值</param>
        public static void SetInstancePropertyValue(object instance, string propertyName, object newValue)
        {
            Type type = instance.GetType();
            // GetProperty finds public properties only; an unknown name gives null, and the next
            // line then throws NullReferenceException.
            PropertyInfo property = type.GetProperty(propertyName);
            // Throws ArgumentException when newValue does not fit the property type or the
            // property has no setter.
            property.SetValue(instance, newValue, null);
        }

        /// <summary>
        /// 为实例对象属性复制
        /// </summary>
        /// <param name="instance">实例</param>
        /// <param name="propertyName">属性</param>
        /// <param name="newValue">新值</param>
        public static bool SetInstancePropertyValueIfCanWrite(object instance, string propertyName, object newValue)
        {
            Type type = instance.GetType();
            PropertyInfo property = type.GetProperty(propertyName);
            // A getter-only property makes this return false instead of throwing; a missing
            // property still throws when CanWrite is read.
            if (property.CanWrite)
            {
                property.SetValue(instance, newValue, null);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 取实例对象属性
        /// </summary>
        /// <param name="instance">实例</param>
        /// <param name="propertyName">属性</param>
        /// <returns>属性值</returns>
        public static object GetInstancePropertyValue(object instance, string propertyName)
        {
            Type type = instance.GetType();
            PropertyInfo property = type.GetProperty(propertyName);
            return property.GetValue(instance, null);
        }

        /// <summary>
        /// 取引用类型常量的值
        /// </summary>
        /// <param name="type">引用类型</param>
        /// <param name="fieldName">成员名称</param>
        /// <returns>常量的值</returns>
        public static object GetClassConstValue(Type type, string fieldName)
        {
            // 如果没有找到与 fieldName 相符的公共字段，则反射将引发异常。
            FieldInfo fieldInfo = type.GetField(fieldName);
            // A null target works because static and const fields belong to the type, not to an
            // instance.
            return fieldInfo.GetValue(null);
        }
    }
}
