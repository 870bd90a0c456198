namespace LanvoDor.CfdiDownload.Client.Schema
{
    /// <summary>
    /// Validity of a FIEL certificate.
    /// </summary>
    public enum FielStatusEnum
    {
        Vigente = 1,
        Expirado = 2,
        Error = 3
    }

    /// <summary>
    /// Platform request status. The numbers are not in declaration order: Descargado is 7 yet sits
    /// between 4 and 5, so persisted values must be matched by number, not by position.
    /// </summary>
    public enum StatusEnum
    {
        Pendiente = 1, /* Falta de responder el auth */
        Recibido = 2, /* responde verify */
        EnEspera = 3, /* responde solicitud */
        Descargando = 4, /* Recuperando Archivos */
        Descargado=7,
        Listo = 5, /* empacando */
        Enpaquetando = 6,
        /// <summary>
        /// 11 to 13 are the states for which GetStatusResult carries an error message.
        /// </summary>
        Error = 11,
        SatError = 12,
        Reintentando = 13,
        Rechazada = 14
    }

    /// <summary>
    /// Codes from the tax authority's bulk-download service. They are grouped into generic states
    /// (0 to 6), authentication (300s), errors (404), authorization (2000s) and request outcomes
    /// (5000s).
    /// </summary>
    public enum SatStatusEnum
    {
        // Codigos de Respuesta Generica
        /// <summary>
        /// A la espera del servicio de descarga masiva asignar un IdPaquete de descarga y terminar.
        /// </summary>
        Pendiente = 0,
        /// <summary>
        /// Solicitud en proceso, se recibe cuando el IdSolicitud fue generado correctamente.
        /// </summary>
        Aceptada = 1,
        /// <summary>
        /// Proceso de respuesta en espera por parte de la base de datos, mientras no se reciba un codigo diferente no devolver cerrar el callback
        /// </summary>
        EnProceso = 2,

        /// <summary>
        /// Solicitud terminada.
        /// </summary>
        Terminada = 3,

        /// <summary>
        /// Solicitud fallo Error del Comando.
        /// </summary>
        Error = 4,

        /// <summary>
        /// Solicitud fallo por causas de fiel.
        /// </summary>
        Rechazada = 5,

        /// <summary>
        /// Solicitud fallo por tiempo de espera.
        /// </summary>
        Vencida = 6,

        // Codigo de Respuesta Autenticacion.
        /// <summary>
        /// Credenciales de acceso invalidas.
        /// </summary>
        UsuarioNoValido = 300,

        /// <summary>
        /// Peticion XML incorrecta.
        /// </summary>
        XmlMalFormado = 301,

        /// <summary>
        /// Sello del SOAP Header incorrecto.
        /// </summary>
        SelloMalFormado = 302,

        /// <summary>
        /// Sello del SOAP Header incorrecto.
        /// </summary>
        SelloIncorrecto = 303,

        /// <summary>
        /// Certificado con el que se firmó el SOAP Header expiro.
        /// </summary>
        CertificadoCaduco = 304,

        /// <summary>
        /// Certificado con el que se firmó el SOAP Header expiro.
        /// </summary>
        CertificadoInvalido = 305,

        /// <summary>
        /// Error no controlado al procesar la Regla de Negocio.
        /// </summary>
        ErrorNoControlado = 404,


        /// <summary>
        /// Codigos de Respuesta de Autorizaciones.
        /// Se encuentra en descarga.
        /// </summary>
        Descargando = 2000,
        /// <summary>
        /// Se termino de descargar.
        /// </summary>
        Descargado = 2001,

        /// <summary>
        /// Solictud de Recepcion de Comprobantes Fiscales.
        /// </summary>
        SolicitudRecibida = 5000,

        /// <summary>
        /// Tercero no autorizado a realizar la Solicitud de Recepcion de Comprobantes Fiscales.
        /// </summary>
        TerceroNoAutorizado = 5001,

        /// <summary>
        /// Solicitudes de Recepcion de Comprobantes Fiscales agotadas.
        /// </summary>
        SolicitudesAgotadas = 5002,

        /// <summary>
        /// Sin informacion de CFDIs descargados.
        /// </summary>
        SinInformación = 5004,

        /// <summary>
        /// Solictud de Recepcion de Comprobantes Fiscales ya entregada anteriormente por otro proceso.
        /// </summary>
        SolicitudDuplicada = 5005,

        /// <summary>
        /// Codigo de respuesta de Informacion de Solicitud.
        /// El paquete no existe o no está aún en el servicio o fue desechado.
        /// </summary>
        PaqueteNoExiste = 5007,

        /// <summary>
        /// Limite descargas por cuenta.
        /// </summary>
        LimiteAlcanzado = 5008
    }
}
