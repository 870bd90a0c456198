namespace IxreNex.SATWS.CfdiDownload
{
    public enum ComplementTypeEnum
    {
        Todos = -1,
        Standard = 0,
        AcreditamientoDelIEPS = 1,
        Aerolineas = 2,
        CertificadoDeDestruccion = 3,
        ComercioExterior = 4,
        ComercioExterior11 = 5,
        CompraVentaDeDivisas = 6,
        ConsumoDeCombustibles = 7,
        ConsumoDeCombustibles11 = 8,
        Donatarias = 9,
        EstadoDeCuentaBancario = 10,
        EstadoDeCuentaCombustible = 11,
        EstadoDeCuentaCombustible11 = 12,
        EstadoDeCuentaCombustible12 = 13,
        GastosHidrocarburos = 14,
        INE = 15,
        IngresosHidrocarburos = 16,
        InstitucionesEducativasPrivadas = 17,
        LeyendasFiscales = 18,
        Notariosos = 19,
        ObrasArtePlasticasYAntiguedades = 20,
        OtrosDerechosEImpuestos = 21,
        PagoEnEspecie = 22,
        PersonaFisicaIntegranteDeCoordinado = 23,
        RecepcionDePagos = 24,
        ReciboDePagoDeNomina = 25,
        ReciboDePagoDeNomina12 = 26,
        RegistroFiscal = 27,
        RenovacionYSustitucionDeVehiculos = 28,
        SectorDeVentasAlDetalle = 29,
        ServiciosParcialesDeConstruccion = 30, 
        SPEIDeTerceroATercero = 31,
        Terceros = 32,
        TuristaPasajeroExtranjero = 33,
        ValesDeDespensa = 34,
        VehiculoUsado = 35,
        VentaDeVehiculos = 36,
    }

    public enum DocumentStatusEnum
    {
        /// <summary>
        /// 0 stands for all statuses, so a default-initialized field of this type means no status
        /// filter rather than Vigente.
        /// </summary>
        Todos = 0,
        Vigente = 1,
        Cancelado = 2
    }

    public enum DocumentTypeEnum
    {
        /// <summary>
        /// As with status, the default value 0 means both emitted and received documents.
        /// </summary>
        Todos = 0,
        Emitidos = 1,
        Recibidos = 2
    }

}
