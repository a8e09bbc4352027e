/*
 * Sends sample data to a web service in two ways. Post serialises a sample as a JSON body over a
 * synchronous HttpWebRequest. UploadData posts an empty JSON body with HttpClient and relies on
 * the URL alone. Both parse the reply as N2703Msg and return true only when stateCode is 200 and
 * result is true. Every exception is logged and reported as false, so callers only ever see a
 * bool.
 */
using Newtonsoft.Json;
using Lornenix.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Lornenix.Helper
{
    public static class HttpHelper
    {
        public static bool Post(string url, N2703Sample sample, Dictionary<string,string> headers = null)
        {
            try
            {
                // Copying into a plain samplePara keeps the derived id and isUpload properties out
                // of the serialised JSON.
                samplePara TempsamplePara = new samplePara
                {
                    client = sample.client,
                    createUser = sample.createUser,
                    devCode = sample.devCode,
                    endPressure = sample.endPressure,
                    endTime = sample.endTime,
                    height = sample.height,
                    hum = sample.hum,
                    humEnd = sample.humEnd,
                    latitude = sample.latitude,
                    longitude = sample.longitude,
                    planNo = sample.planNo,
                    potNo = sample.potNo,
                    pressure = sample.pressure,
                    remark = sample.remark,
                    sampleNo = sample.sampleNo,
                    samplingDate = sample.samplingDate,
                    samplingHeight = sample.samplingHeight,
                    samplingType = sample.samplingType,
                    speed = sample.speed,
                    startPressure = sample.startPressure,
                    startTime = sample.startTime,
                    station = sample.station,
                    tempEnd = sample.tempEnd,
                    temp = sample.temp,
                    weather = sample.weather,
                    windDirection = sample.windDirection,
                    windSpeed = sample.windSpeed,
                };
                string sampleJson = JsonConvert.SerializeObject(TempsamplePara);
                // The full request body is written to the debug log.
                AppLog.Debug(sampleJson);
                byte[] json = Encoding.UTF8.GetBytes(sampleJson);
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                if (headers != null)
                {
                    foreach (var item in headers.Keys)
                    {
                        // WebHeaderCollection rejects restricted headers such as Content-Type with
                        // an exception, which the catch turns into false.
                        httpWebRequest.Headers.Add(item, headers[item]); 
                    }
                }
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/json";
                using Stream requestStream = httpWebRequest.GetRequestStream();
                requestStream.Write(json, 0, json.Length);
                // 300000 ms is five minutes; it is set after the request stream was obtained, so
                // it cannot govern that earlier call.
                httpWebRequest.Timeout = 300000;
                // GetResponse throws WebException for error status codes, so those end in the
                // catch, which closes the error response, and return false.
                HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                Stream responseStream = httpWebResponse.GetResponseStream();
                StreamReader streamReader = new StreamReader(responseStream, Encoding.UTF8);
                string responseData = streamReader.ReadToEnd();
                requestStream.Close();
                streamReader.Close();
                responseStream.Close();
                httpWebRequest.Abort();
                httpWebResponse.Close();
                // An empty reply deserialises to null, and the property access below then throws
                // into the catch, giving false.
                N2703Msg n2703Msg = JsonConvert.DeserializeObject<N2703Msg>(responseData);
                if (n2703Msg.stateCode == 200 && n2703Msg.result)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                (ex as WebException)?.Response?.Close();
                AppLog.Error(ex);
                // The URL is logged after the exception to show which endpoint failed.
                AppLog.Debug(url);
                return false;
            }
            
        }

        public static async Task<bool> UploadData(string url)
        {

            // A new HttpClient is made and disposed on every call.
            using (var client = new HttpClient())
            {
                try
                {
                    var content = new StringContent(string.Empty, Encoding.UTF8, "application/json");
                    client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                    HttpResponseMessage response = await client.PostAsync(url, content);
                    // A non-success status returns false without reading the body.
                    if (response.IsSuccessStatusCode)
                    {
                        N2703Msg n2703Msg = JsonConvert.DeserializeObject<N2703Msg>(await response.Content.ReadAsStringAsync());
                        if (n2703Msg.stateCode == 200 && n2703Msg.result)
                        {
                            return true;
                        }
                        return false;
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    AppLog.Error(ex);
                    return false;

                }

            }
        }
    }
}
