using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace CAN_расходомер
{
    /// <summary>
    /// Сохраненные настройки программы
    /// </summary>
    public class SavedSettings
    {
        /// <summary>
        /// Имя последнего выбранного порта.
        /// </summary>
        public string Port;
    }

    /// <summary>
    /// База данных параметров J1939
    /// </summary>
    public class CANParameters
    {
        public List<J1939Parameter> ParametersList;
    }

    /// <summary>
    /// Сохранение и загрузка объектов в XML-файлы
    /// </summary>
    public static class Parameters
    {
        /// <summary>
        /// Записывает объект в файл, заменяя прежнее содержимое.
        /// </summary>
        /// <param name="file">Имя файла</param>
        /// <param name="obj">Сохраняемый объект</param>
        public static void SaveSettings(string file, object obj)
        {
            var serializer = new XmlSerializer(obj.GetType());
            using (Stream stream = File.Create(file))
            {
                serializer.Serialize(stream, obj);
            }
        }

        /// <summary>
        /// Читает объект из файла.
        /// </summary>
        /// <param name="file">Имя файла</param>
        /// <returns>Прочитанный объект</returns>
        public static T LoadSettings<T>(string file)
        {
            var serializer = new XmlSerializer(typeof(T));
            using (Stream stream = File.OpenRead(file))
            {
                return (T)serializer.Deserialize(stream);
            }
        }
    }
}
