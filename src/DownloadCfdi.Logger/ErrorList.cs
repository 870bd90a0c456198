/*
 * Looks up user-facing Spanish messages, each starting with an HTML line break, by numeric error
 * code.
 */
using System.Collections.Generic;

namespace DownloadCfdi.Logger
{
    public static class ErrorList
    {
        private static readonly Dictionary<int, string> ErrorCodeDic = new Dictionary<int, string>()
        {
            {101,"<br>No existe almacenada una última carga al ADD."},
            {102,"<br>No se puede cargar los documentos al ADD por qué no se ha seleccionado una empresa"},
        };

        public static string GetError(int code)
        {
            if (ErrorCodeDic.ContainsKey(code))
                return ErrorCodeDic[code];

            // Any code outside the table, such as 1100, gets this generic message instead of an
            // exception.
            return "Error no controlado.";
        }
    }
}
