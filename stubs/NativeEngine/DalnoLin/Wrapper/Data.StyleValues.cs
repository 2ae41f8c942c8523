// Stand-in for the globe engine's storage of feature styles in its layer files (the stand-in's own JSON, not
// the engine's format): a style, its symbols, materials and emitters become JSON objects holding the settable
// values they keep (colours as #AARRGGBB, images as PNG in base64), and are rebuilt from them.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace DalnoLin.Data
{
    internal static class StyleValues
    {
        private static readonly Assembly Engine = typeof(Style).Assembly;

        /// <summary>The style as JSON, or null for no style.</summary>
        internal static JToken Write(Style style)
        {
            return ToJson(style);
        }

        /// <summary>The style read back from JSON; null for a null token or one that is not a style.</summary>
        internal static Style Read(JToken token)
        {
            return FromJson(token, typeof(Style)) as Style;
        }

        private static JToken ToJson(object value)
        {
            if (value == null)
            {
                return JValue.CreateNull();
            }
            Type type = value.GetType();
            if (type == typeof(string) || type.IsPrimitive || type == typeof(decimal))
            {
                return new JValue(value);
            }
            if (type.IsEnum)
            {
                return new JValue(value.ToString());
            }
            if (value is Color color)
            {
                return new JValue("#" + color.ToArgb().ToString("X8", CultureInfo.InvariantCulture));
            }
            if (value is Image image)
            {
                using (var stream = new MemoryStream())
                {
                    image.Save(stream, ImageFormat.Png);
                    return new JValue(Convert.ToBase64String(stream.ToArray()));
                }
            }
            if (!type.IsValueType && type.Assembly != Engine && !IsEngineObject(type))
            {
                return JValue.CreateNull();
            }
            // An engine object (a subclass made by the program is kept as the engine type it
            // derives from) or a small value such as PointF, SizeF, Point3d or Path.
            var result = new JObject();
            Type kept = type;
            if (!type.IsValueType)
            {
                while (kept.Assembly != Engine)
                {
                    kept = kept.BaseType;
                }
                result["kind"] = kept.Name;
            }
            foreach (PropertyInfo property in SettableProperties(kept))
            {
                result[property.Name] = ToJson(property.GetValue(value));
            }
            if (type.IsValueType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    result[field.Name] = ToJson(field.GetValue(value));
                }
            }
            return result;
        }

        private static object FromJson(JToken token, Type type)
        {
            if (token == null || token.Type == JTokenType.Null)
            {
                return null;
            }
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(string) || type.IsPrimitive || type == typeof(decimal))
            {
                return token.ToObject(type);
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, (string)token);
            }
            if (type == typeof(Color))
            {
                return Color.FromArgb(int.Parse(((string)token).TrimStart('#'), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
            }
            if (typeof(Image).IsAssignableFrom(type))
            {
                using (var stream = new MemoryStream(Convert.FromBase64String((string)token)))
                using (Image image = Image.FromStream(stream))
                {
                    return new Bitmap(image);
                }
            }
            if (!(token is JObject json))
            {
                return null;
            }
            Type made = type;
            if (!type.IsValueType)
            {
                made = Engine.GetType("DalnoLin.Data." + (string)json["kind"], false);
                if (made == null || made.IsAbstract || !type.IsAssignableFrom(made))
                {
                    return null;
                }
            }
            object result = Activator.CreateInstance(made);
            foreach (JProperty item in json.Properties())
            {
                PropertyInfo property = SettableProperties(made).FirstOrDefault(p => p.Name == item.Name);
                if (property != null)
                {
                    property.SetValue(result, FromJson(item.Value, property.PropertyType));
                    continue;
                }
                FieldInfo field = made.IsValueType ? made.GetField(item.Name, BindingFlags.Public | BindingFlags.Instance) : null;
                field?.SetValue(result, FromJson(item.Value, field.FieldType));
            }
            return result;
        }

        private static bool IsEngineObject(Type type)
        {
            return typeof(Style).IsAssignableFrom(type) || typeof(Symbol).IsAssignableFrom(type)
                || typeof(Material).IsAssignableFrom(type) || typeof(ParticleEmitter).IsAssignableFrom(type);
        }

        private static PropertyInfo[] SettableProperties(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetSetMethod() != null && p.GetIndexParameters().Length == 0)
                .ToArray();
        }
    }
}
