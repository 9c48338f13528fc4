/*
 * Hosts Service1 at the SOAP endpoint /Service1.svc, using the "Campus" connection string or else
 * a local SQLite file.
 */
using MCampusWCFService;
using SoapCore;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddSoapCore();
builder.Services.AddSingleton<IService>(new Service1(builder.Configuration.GetConnectionString("Campus") ?? "Data Source=campus.db"));
var app = builder.Build();
((IApplicationBuilder)app).UseSoapEndpoint<IService>("/Service1.svc", new SoapEncoderOptions(), SoapSerializer.DataContractSerializer);
app.Run();
