// The MAUI platform host's part (placeholder until the app starts).
Console.WriteLine("VeldeLia host");
