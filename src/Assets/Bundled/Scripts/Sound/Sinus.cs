/*
 * Synthesizes a noisy tone in the audio filter callback and plots the same waveform as debug rays
 * in the scene view.
 */
using UnityEngine;
using System;

public class Sinus : MonoBehaviour
{
	private double increment;
	private double phase;
	public float off0;
	public float off1;
	public float[] gain;
	public float[] f;
	private float lastData;
	private double sampling_frequency = 48000d;
	public float p = 1f;
	public float pp = 1f;
	public float freq = 440f;
	public float _ratio = 1.25f;

	private void Update()
	{
		double samplePhase = 0d;
		for(int i = 0; i < 10000; i++)
		{
			samplePhase += increment;
			Debug.DrawRay(Vector3.up * Generate(samplePhase) + Vector3.right * i / 10000f, Vector3.up / 5000f);
		}
	}

	private double GeneratePik(double t)
	{
		t += 0.5f * Mathf.PerlinNoise((float)t * pp, 0f);
		t -= (int)t;
		t = Mathf.Pow((float)t, p / 10f);
		return Math.Cos(t * 2d * Math.PI);
	}

	private float Generate(double _phase)
	{
		// Adds two cosine shapes, the second at 1.25 times the frequency, each scaled by Perlin
		// noise and by gain[0]/100; f needs at least two entries.
		double value = 0.01f * gain[0] * GeneratePik(f[0] * _phase) * Mathf.PerlinNoise((float)_phase * f[1], 0f)
			+ 0.01f * gain[0] * GeneratePik(1.25f * f[0] * _phase + 0.5) * Mathf.PerlinNoise((float)_phase * 1.25f * f[1] + 0.5f, 0f);
		return (float)value;
	}

	private void OnAudioFilterRead(float[] data, int channels)
	{
		// The phase step per sample is 2π·freq/48000, so freq 440 gives about 0.0576 radians. Each
		// interleaved channel value advances the phase once.
		increment = freq * 2f * Math.PI / sampling_frequency;
		for(int i = 0; i < data.Length; i++)
		{
			phase = phase + increment;
			data[i] = Generate(phase);
		}
	}
}
